// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ROOTRIDS
    {
        public static dynamic DEVICE_RID { get; set; }
    }
}
