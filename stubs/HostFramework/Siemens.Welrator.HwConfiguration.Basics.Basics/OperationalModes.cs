// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>The operational mode flags of a configured device.</summary>
    [Flags]
    public enum OperationalModes
    {
        Off = 0,
        S7_300_400 = 0x4000
    }
}
