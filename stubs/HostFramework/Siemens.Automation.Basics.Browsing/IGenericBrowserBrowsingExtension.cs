// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public interface IGenericBrowserBrowsingExtension
    {

        bool SupportsMultiRelationQuery { get; }

        IBrowsableCollection GetAdditionalChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, IBrowsableCollection targetCollection);

        IBrowsableCollection GetChildren(IBrowsable parent, string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, BrowsableCollectionBehavior collectionBehavior);
    }
}
