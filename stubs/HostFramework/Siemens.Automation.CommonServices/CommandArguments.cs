// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices
{
    /// <summary>The arguments of a command by name; as in the host, an argument not given reads as null.</summary>
    public class CommandArguments : Siemens.Automation.Basics.NameObjectCollection, IDictionary<string, object>
    {
        public CommandArguments()
        {
        }

        public new object this[string key]
        {
            get { return key != null && TryGetValue(key, out object value) ? value : null; }
            set { base[key] = value; }
        }

        object IDictionary<string, object>.this[string key]
        {
            get { return this[key]; }
            set { this[key] = value; }
        }
    }
}
