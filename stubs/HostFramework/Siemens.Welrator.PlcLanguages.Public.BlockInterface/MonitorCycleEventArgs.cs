// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MonitorCycleEventArgs : EventArgs
    {
    }
}
