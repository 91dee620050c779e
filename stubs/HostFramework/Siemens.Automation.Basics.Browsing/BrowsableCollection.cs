// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollection : List<IBrowsable>, IBrowsableCollection
    {
        public BrowsableCollection(params object[] args)
        {
        }
        public BrowsableCollection()
        {
        }

        public BrowsableCollection(IEnumerable<IBrowsable> browsables) : base(browsables)
        {
        }

        public BrowsableCollection(IEnumerable<IBrowsable> browsables, BrowsableCollectionBehavior behavior) : base(browsables)
        {
            Behavior = behavior;
        }

        public BrowsableCollectionBehavior Behavior { get; }
    }
}
