// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsingContext
    {
        public BrowsingContext(string id, string viewScope)
        {
            Id = id;
            ViewScope = viewScope;
        }

        public string Id { get; }

        public string ViewScope { get; }
    }
}
