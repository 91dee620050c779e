// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class Rid
    {
        public Rid()
        {
        }

        public Rid(params object[] args)
        {
        }
        public dynamic RID { get; set; }
    }
}
