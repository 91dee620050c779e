// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Bl.Mapper
{
    public class TargetTypeFilter : Siemens.Automation.Basics.Browsing.IBrowsingFilter
    {
        public TargetTypeFilter()
        {
        }

        public TargetTypeFilter(params object[] args)
        {
        }
    }
}
