// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IErrorInfo
    {
        dynamic ErrorDescription { get; set; }
        dynamic ErrorState { get; set; }
    }
}
