// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    [Flags]
    public enum ConverterFlags
    {
        None = 0,
        FixNodeIdWarning = 1,
        TestRoundTrip = 2,
    }
}
