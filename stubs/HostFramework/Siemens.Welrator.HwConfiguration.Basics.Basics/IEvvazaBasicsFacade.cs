// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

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
        dynamic EvvazaMetaService { get; }

        ILeanConfigObject GetLeanConfigObject(ICoreObject coreObject);

        IWorkingContext WorkingContext { get; }

        dynamic CreateLocationNavigator(object p0, object p1, object p2);

        dynamic GetConfigObject(params object[] args);
    }
}
