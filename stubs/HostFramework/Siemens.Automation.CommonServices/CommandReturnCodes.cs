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
        NotExecuted,
        Failed,
        Success,
        Rejected,
        Modified,
        FileActionRead,
        Error,
        Enabled,
        None,
        Normal,

        /// <summary>In the host another name of Ok: a command that succeeded returns Ok, and callers check for either.</summary>
        Succeeded = Ok
    }
}
