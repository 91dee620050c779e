// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Security.AccessControl
{
    public class FunctionRight
    {
        public static dynamic SubG_ConfigOnline { get; set; }
        public static dynamic SubG_ConfigOnlineForMonitoringAndModification { get; set; }
    }
}
