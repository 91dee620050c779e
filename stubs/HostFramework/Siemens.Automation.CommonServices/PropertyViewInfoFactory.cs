// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public class PropertyViewInfoFactory
    {
        public dynamic CreateShowPropertyViewInfo(params object[] args) { return null; }
        public dynamic AddInfoToCommand(params object[] args) { return null; }
    }
}
