// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public static class PropertyViewInfoFactory
    {
        public static dynamic CreateShowPropertyViewInfo(params object[] args) { return null; }
        public static dynamic AddInfoToCommand(params object[] args) { return null; }
    }
}
