// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsableCollection : System.Collections.IEnumerable
    {

        int Count { get; }

        IBrowsable this[int index] { get; }

    
        BrowsableCollectionBehavior Behavior { get; }

        void Refresh();

        bool ApplySorter(IBrowsingSorter sorter);

        int IndexOf(IBrowsable value);

        bool Contains(IBrowsable value);
    }
}
