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
    

        public void Refresh()
        {
        }

        /// <summary>Sorts the browsables by the sorter when it compares them; returns whether it did.</summary>
        public bool ApplySorter(IBrowsingSorter sorter)
        {
            if (!(sorter is System.Collections.Generic.IComparer<IBrowsable> comparer))
            {
                return false;
            }
            Sort(comparer);
            return true;
        }
    }
}
