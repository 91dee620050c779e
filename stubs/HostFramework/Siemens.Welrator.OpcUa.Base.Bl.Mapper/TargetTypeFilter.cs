// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.Base.Bl.Mapper
{
    public class TargetTypeFilter : Siemens.Automation.Basics.Browsing.IBrowsingFilter
    {

        public bool MatchesFilter(IBrowsable browsable) => default;

        public IBrowsingFilter Clone() => default;

        public TargetTypeFilter()
        {
        }

        public TargetTypeFilter(params object[] args)
        {
        }
    }
}
