// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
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
