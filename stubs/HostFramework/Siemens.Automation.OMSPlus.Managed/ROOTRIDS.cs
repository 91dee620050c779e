// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public class ROOTRIDS
    {
        /// <summary>The root object of the device (that of the stand-in's ClientSession.Device).</summary>
        public static dynamic DEVICE_RID { get; set; } = 0u;
    }
}
