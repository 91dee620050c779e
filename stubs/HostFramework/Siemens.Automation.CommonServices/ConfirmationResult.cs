// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public enum ConfirmationResult
    {
        OK,
        Cancel,
        Yes,
        No,
        B001_No
    }
}
