// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.Actions
{
    /// <summary>A call of a method of a hardware object: its name and named arguments.</summary>
    public interface IMethodData
    {
        string Name { get; set; }
        IDictionary<string, object> Arguments { get; }
        object Result { get; }
        dynamic ReturnValue { get; set; }
    }
}
