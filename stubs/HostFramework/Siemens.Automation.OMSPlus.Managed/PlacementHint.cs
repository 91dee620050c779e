// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class PlacementHint
    {
        public static dynamic DontCare { get; set; }
        public static dynamic EndUp { get; set; }
    }
}
