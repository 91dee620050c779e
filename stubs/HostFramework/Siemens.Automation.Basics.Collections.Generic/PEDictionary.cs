// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Collections.Generic
{
    /// <summary>A dictionary of the host's collections library: keys and values in memory.</summary>
    public class PEDictionary<T1, T2> : Dictionary<T1, T2>
    {
    }
}
