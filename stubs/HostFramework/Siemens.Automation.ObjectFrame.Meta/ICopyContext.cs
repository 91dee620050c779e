// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface ICopyContext
    {
        Action Action { get; }
    }
}
