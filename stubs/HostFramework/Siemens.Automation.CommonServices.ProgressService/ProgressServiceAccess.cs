// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public static class ProgressServiceAccess
    {
        public static dynamic GetFromWorkingContext(params object[] args) { return null; }
    }
}
