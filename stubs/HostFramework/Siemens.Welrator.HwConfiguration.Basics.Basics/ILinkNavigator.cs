// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface ILinkNavigator
    {
        IEvvazaCoreObjectCollection GetObjects(ICoreObject coreObject, string navigatorName, string query);
    }
}
