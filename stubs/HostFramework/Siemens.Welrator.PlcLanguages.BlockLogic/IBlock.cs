// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlock
    {

        dynamic SetExpandoBlockAttribute(object p0, object p1);

        dynamic GetExpandoBlockAttribute(object p0);

        ICoreObject CoreObject { get; }

        dynamic ControllerTarget { get; set; }

        IFeedbackContext FeedbackContext { get; }

        object TargetContext { get; }

        bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute);
    }
}
