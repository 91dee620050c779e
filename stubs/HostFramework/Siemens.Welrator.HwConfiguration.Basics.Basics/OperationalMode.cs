// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    [Flags]
    public enum OperationalMode
    {
        None = 0,
        Disarmed = 1,
        S7_300_400 = 0x4000,
        IsV5 = 2,
        Off = None,

        Substitute = 0x10000
    }
}
