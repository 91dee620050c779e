// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>The state of a value, ordered by severity.</summary>
    public enum ErrorState
    {
        None = 0,
        Information = 1,
        Warning = 2,
        Error = 3,
        Invalid = Error,
        Hide,
        Info,
        OK,
        Valid,
        WarningError,
        Normal,
        Empty,
        Success,
        NoError = None,
        Ok = None,
        Fine = None,
        ERROR = Error
    }
}
