// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    public enum CommandReturnCodes
    {
        /// <summary>In the host another name of Ok: a command that succeeded returns Ok, and callers check for either.</summary>
        Succeeded,

        /// <summary>Declared after its other name so that the value prints as Ok (Mono picks one name of a value by the names' order).</summary>
        Ok = Succeeded,
        Success = Ok,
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
        CommandAborted,
        Failed,

        UnspecifiedError,

        Normal,

        NeedToGenerateConfigChangedEvent,
        Unknown,
        CommandExecuted,
        Exception,
        NotExecuted,
        Rejected,
        Modified,
        FileActionRead,
        Error,
        Enabled,
        None,
        OK = Ok
    }
}
