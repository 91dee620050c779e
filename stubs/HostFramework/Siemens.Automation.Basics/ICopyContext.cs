// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics
{
    public interface ICopyContext
    {
        dynamic Action { get; set; }
        dynamic OperationScope { get; set; }
    }
}
