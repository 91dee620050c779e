// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public interface IProgressService
    {
        dynamic BeginProgress(params object[] args);
    }
}
