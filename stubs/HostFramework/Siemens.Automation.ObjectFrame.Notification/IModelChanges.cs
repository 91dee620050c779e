// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IModelChanges
    {
        ICoreObject CoreObject { get; }
    }
}
