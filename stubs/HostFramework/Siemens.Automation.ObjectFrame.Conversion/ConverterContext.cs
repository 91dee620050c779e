// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>The settings of a converter by name; a setting not given reads as null.</summary>
    public class ConverterContext : Dictionary<string, string>, IConverterContext
    {
        string IConverterContext.this[string name] => TryGetValue(name, out string value) ? value : null;
    }
}
