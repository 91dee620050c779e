// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.Actions
{
    public interface IMethodData
    {
        List<dynamic> Arguments { get; set; }
        dynamic Name { get; set; }
        dynamic ReturnValue { get; set; }
    }
}
