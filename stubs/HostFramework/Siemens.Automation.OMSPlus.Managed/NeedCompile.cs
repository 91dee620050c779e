// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.OMSPlus.Managed
{
    public class NeedCompile
    {
        public NeedCompile()
        {
        }

        public NeedCompile(params object[] args)
        {
        }
        public dynamic ObjectToCompile { get; set; }
    }
}
