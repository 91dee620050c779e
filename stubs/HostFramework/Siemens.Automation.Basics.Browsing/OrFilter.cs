// Part of the stand-in for the host framework.
using System.Linq;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>Matches when any of its filters matches.</summary>
    public class OrFilter : IBrowsingFilter
    {
        private readonly IBrowsingFilter[] m_Filters;

        public OrFilter(params IBrowsingFilter[] filters)
        {
            m_Filters = filters;
        }

        public bool MatchesFilter(IBrowsable browsable) => m_Filters.Any(f => f.MatchesFilter(browsable));

        public IBrowsingFilter Clone() => new OrFilter(m_Filters.Select(f => f.Clone()).ToArray());
    }
}
