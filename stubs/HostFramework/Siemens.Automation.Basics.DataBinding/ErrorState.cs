// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.DataBinding
{
    public enum ErrorState
    {
        NoError,
        Error,
        Hide,
        Info,
        None,
        OK,
        Ok,
        Valid,
        Warning,
        WarningError,
    }
}
