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
        Failed,
        Error,
        EException,
        Enabled,
        None,
        Normal,
        OK = Ok,
        EOk = Ok,
        Success = SUCCESS,
        ESuccess = SUCCESS,
        FAILED = Failed,
        Fail = Failed,
        EFailed = Failed,
        CommandFailed = Failed,
        NOT_OK = Failed,
        CANCEL = Cancel,
        CommandCancelled = Cancel
    }
}
