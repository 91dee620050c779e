// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public enum ProgressType
    {
        Infinite,
        Finite,
        Determinate,
        Indeterminate,
        Deterministic
    }
}
