// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.Basics
{
    /// <summary>Named values, e.g. the arguments of a command.</summary>
    public class NameObjectCollection : Dictionary<string, object>
    {
        public NameObjectCollection() : base(StringComparer.Ordinal)
        {
        }

        public NameObjectCollection(int capacity) : base(capacity, StringComparer.Ordinal)
        {
        }
    }
}
