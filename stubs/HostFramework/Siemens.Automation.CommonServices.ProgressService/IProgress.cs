// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public interface IProgress
    {
        dynamic IsCancelRequested { get; set; }
        dynamic Update(params object[] args);
        dynamic Dispose(params object[] args);
    }
}
