// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The entry to the hardware configuration of the project.</summary>
    public interface IEvvazaBasicsFacade
    {
        IWorkingContext WorkingContext { get; }
        IFeedbackService FeedbackService { get; }
        IEvvazaCoreObjectCollection LinkNavigator { get; }
        dynamic EvvazaMetaService { get; }
        IConfigObject GetConfigObject(ICoreObject coreObject);
        ILeanConfigObject GetLeanConfigObject(ICoreObject coreObject);
        IMethodData CreateMethodData();
        dynamic CreateLocationNavigator(object p0, object p1, object p2);
    }
}
