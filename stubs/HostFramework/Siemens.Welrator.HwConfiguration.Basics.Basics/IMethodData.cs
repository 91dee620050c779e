// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IMethodData
    {
        string Name { get; set; }
        IDictionary<string, object> Arguments { get; }
        object ReturnValue { get; }

        object Result { get; }

        IMethodData CreateMethodData();
    }
}
