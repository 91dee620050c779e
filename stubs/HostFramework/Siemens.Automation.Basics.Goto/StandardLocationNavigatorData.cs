// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class StandardLocationNavigatorData
    {
        public dynamic CommandArguments { get; set; }
        public dynamic CommandId { get; set; }
        public dynamic CommandObjects { get; set; }
        public dynamic LocationText { get; set; }
    }
}
