// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public enum LCSFilterResults
    {
        NotAvailable,
        Available,
        ResultIsNotFiltered,
        Allowed,
        NotLicensed,
        TOOL_SOFTWARE,
        NoFilter,
        Valid = Available,
        None = NotAvailable
    }
}
