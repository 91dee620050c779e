// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    public class SSAPIRIDS
    {
        public static dynamic AddonContainer_RID { get; set; }
    }
}
