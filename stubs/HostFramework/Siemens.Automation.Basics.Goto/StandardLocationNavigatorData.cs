// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Goto
{
    public class StandardLocationNavigatorData
    {
        public dynamic CommandArguments { get; set; }
        public static dynamic CommandId { get; set; }
        public static dynamic CommandObjects { get; set; }
        public static dynamic LocationText { get; set; }
    }
}
