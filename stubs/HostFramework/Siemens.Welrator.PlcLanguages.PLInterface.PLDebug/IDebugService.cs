// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.PLInterface.PLDebug
{
    public interface IDebugService
    {
        IDebugDevice GetDevice(ICoreObject target);
        IDebugSyntaxCheck GetSyntaxCheck(ICoreObject block, IFeedbackContext feedbackContext);
    }
}
