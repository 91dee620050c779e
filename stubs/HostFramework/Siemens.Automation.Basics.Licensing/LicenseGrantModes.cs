// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Licensing
{
    [Flags]
    public enum LicenseGrantModes
    {
        None = 0,
        NoDialog = 1,
        Acquire = 2
    }
}
