// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.Printing
{
    [Flags]
    public enum DocumentationOption
    {
        None = 0,
        DocumentStart = 1,
        SubordinateObject = 2
    }
}
