// Part of the stand-in for the host framework.
using System.Linq;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>Matches when all of its filters match.</summary>
    public class AndFilter : IBrowsingFilter
    {
        private readonly IBrowsingFilter[] m_Filters;

        public AndFilter(params IBrowsingFilter[] filters)
        {
            m_Filters = filters;
        }

        public bool MatchesFilter(IBrowsable browsable) => m_Filters.All(f => f.MatchesFilter(browsable));

        public IBrowsingFilter Clone() => new AndFilter(m_Filters.Select(f => f.Clone()).ToArray());
    }
}
