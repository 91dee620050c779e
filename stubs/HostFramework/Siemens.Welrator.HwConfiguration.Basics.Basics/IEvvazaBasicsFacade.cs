// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IEvvazaBasicsFacade
    {
        IActionManager CreateEditActionManager();
        IEditActionData CreateEditActionData();
        IMethodData CreateMethodData();
        IConfigBase GetConfigObject(ICoreObject coreObject);
        IFeedbackService FeedbackService { get; }
        ILinkNavigator LinkNavigator { get; }

        /// <summary>The light-weight configuration object of a controller; null when there is none.</summary>
        ILeanConfigObject GetLeanConfigObject(ICoreObject controllerTarget);
    }
}
