// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Collections.Generic
{
    public class PEDictionary<T1, T2> : Dictionary<T1, T2>
    {
    }
}
