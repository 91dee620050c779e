// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public class LocalSelectionProvider
    {
        public dynamic Add(params object[] args) { return null; }
    }
}
