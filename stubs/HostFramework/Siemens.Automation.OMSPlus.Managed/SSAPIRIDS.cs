// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class SSAPIRIDS
    {
        public static dynamic AddonContainer_RID { get; set; }
    }
}
