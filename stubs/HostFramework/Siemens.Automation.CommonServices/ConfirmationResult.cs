// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public enum ConfirmationResult
    {
        Ok,
        Yes,
        No,
        Cancel,
        Abort,
        YesToAll,
        NoToAll,
        Respond,
        Nothing,
        OK = Ok,
        CANCEL = Cancel,
        IDYES = Yes,
        IDNO = No,
        NO = No,
        B001_No = No
    }
}
