// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class SSAPIRIDS
    {
        /// <summary>The OPC UA add-on container, which holds the downloaded server interfaces.</summary>
        public static dynamic AddonContainer_RID { get; set; } = 133u;
    }
}
