// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ObjectPlacement
    {
        public dynamic NewPosition { get; set; }
    }
}
