// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public static class ControlMap
    {
        public static dynamic GetTreeNode(params object[] args) { return null; }
        public static dynamic GetSection(params object[] args) { return null; }
        public static dynamic TabId { get; set; }
    }
}
