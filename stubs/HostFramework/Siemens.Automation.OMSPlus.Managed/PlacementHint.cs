// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    public class PlacementHint
    {
        public static dynamic DontCare { get; set; }
        public static dynamic EndUp { get; set; }
    }
}
