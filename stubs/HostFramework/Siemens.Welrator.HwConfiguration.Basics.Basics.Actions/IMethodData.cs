// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.Actions
{
    public interface IMethodData
    {
        dynamic Arguments { get; set; }
        dynamic Name { get; set; }
        dynamic ReturnValue { get; set; }
    }
}
