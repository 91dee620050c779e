// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public interface IBrowsable
    {

        bool IsLink { get; }

        bool SupportsMultiRelationQuery { get; }

        IBrowsableTypeInfo GetBrowsableType();

        IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preLoadAttributes, BrowsableCollectionBehavior collectionBehavior);

        bool IsDeleted { get; }
    }
}
