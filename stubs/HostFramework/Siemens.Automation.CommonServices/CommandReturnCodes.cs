// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public enum CommandReturnCodes
    {
        Ok,
        Done,
        DoneAutoSave,
        InternalError,
        TargetError,
        Cancel,
        DidNothing,
        InvalidParameter,
        OK_Handled,
        OK_NotHandled,
        NotHandled,
        NoError,
        Suppressed,
        Successful,
        SUCCESS,
        Exception,
        Succeeded,
        NotExecuted,
        Failed,
        Success,
        Rejected,
        Modified,
        FileActionRead
    }
}
