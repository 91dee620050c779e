// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.Basics.Browsing
{
    public class BrowsableCollection : List<IBrowsable>, IBrowsableCollection
    {
        public dynamic Add(params object[] args) => null;

        public BrowsableCollection(IEnumerable<object> objects)
        {
            foreach (object item in objects)
            {
                if (item is IBrowsable browsable)
                {
                    Add(browsable);
                }
            }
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

        public BrowsableCollection(BrowsableCollectionBehavior behavior)
        {
            Behavior = behavior;
        }

        public BrowsableCollectionBehavior Behavior { get; }

        public virtual void Add(object p0)
        {
            if (p0 is IBrowsable browsable)
            {
                base.Add(browsable);
            }
        }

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
