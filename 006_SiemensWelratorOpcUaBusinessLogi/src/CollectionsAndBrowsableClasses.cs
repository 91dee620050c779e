/*
 * A list-backed IBrowsableCollection plus small browsing helpers for OPC UA items.
 * OpcUaBrowsableCollection keeps its items in insertion order in a private List: Add appends, and
 * the indexer, Count, Contains and IndexOf read that list. ApplyFilter and ApplySorter store the
 * object they get and return true, leaving the items as they are. BrowsableTypeInfo<T> describes a
 * browsable type by T's full name, a name attribute and an optional icon. BrowsingFilter accepts
 * every item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Multiuser;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal class OpcUaBrowsableCollection : IBrowsableCollection
    {
        /// <summary>
        /// Defaults: one empty relation name, one empty preload attribute, no filter or sorter, and
        /// CollectionBrowsable behavior.
        /// </summary>
        public OpcUaBrowsableCollection()
        {
            m_RelationNames = new string[] { "" };
            m_BrowsingSorter = null;
            m_BrowsingFilter = null;
            m_PreLoadAttributes = new string[] { "" };
            Behavior = BrowsableCollectionBehavior.CollectionBrowsable;
        }

        /// <summary>
        /// The arrays are kept by reference, so later changes by the caller show through
        /// GetPreloadAttributes.
        /// </summary>
        public OpcUaBrowsableCollection(string[] relationNames, IBrowsingFilter filter,
            IBrowsingSorter sorter,
            string[] preloadAttributes,
            BrowsableCollectionBehavior collectionBehavior)
        {
            m_RelationNames = relationNames;
            m_BrowsingSorter = sorter;
            m_BrowsingFilter = filter;
            m_PreLoadAttributes = preloadAttributes;
            Behavior = collectionBehavior;
        }

        /// <summary>
        /// Appends without checking for null or duplicates; a duplicate is counted twice and
        /// IndexOf finds its first position.
        /// </summary>
        public void Add(IBrowsable browsable)
        {
            m_Browsables.Add(browsable);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Browsables.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
 
        }

        public int Count => m_Browsables.Count;

        public object SyncRoot => "Root";
        public bool IsSynchronized => true;
        /// <summary>
        /// Only empties the list; the object can still be filled again with Add afterwards.
        /// </summary>
        public void Dispose()
        {
            m_Browsables.Clear();
        }

        public void SetPreloadAttributes(string[] value)
        {
            m_PreLoadAttributes = value;
        }

        public string[] GetPreloadAttributes()
        {
            return m_PreLoadAttributes;
        }

        public bool Contains(IBrowsable value)
        {
            // Null yields false without searching; otherwise List equality decides.
            return (value != null) && m_Browsables.Contains(value);
        }

        public int IndexOf(IBrowsable value)
        {
            // Null maps to -1, the same result as an absent item.
            if (value == null)
                return -1;
            return m_Browsables.IndexOf(value);
        }

        public void Refresh()
        {
            
        }

        public IBrowsingFilter CloneFilter()
        {
            return null;
        }

        public IBrowsingSorter CloneSorter()
        {
            return new BrowsingSorter();
        }

        public bool ApplyFilter(IBrowsingFilter filter)
        {
            // A null filter is refused with false, and the previous filter stays in place.
            if (null == filter)
            {
                return false;
            }
            m_BrowsingFilter = filter;
            return true;
        }

        public bool ApplySorter(IBrowsingSorter sorter)
        {
            // A null sorter is refused in the same way.
            if (null == sorter)
            {
                return false;
            }
            m_BrowsingSorter = sorter;
            return true;
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public IBrowsable this[int index] => m_Browsables[index];

        public int PageSize
        {
            get; set;
        }

        public BrowsableCollectionBehavior Behavior
        {
            get; set;
        }


        private readonly List<IBrowsable> m_Browsables = new List<IBrowsable>();
        private IBrowsingSorter m_BrowsingSorter;
        private IBrowsingFilter m_BrowsingFilter;
        private string[] m_PreLoadAttributes;
        private string[] m_RelationNames;
    }

    /// <summary>
    /// Type info for browsables of T, carrying the name of the attribute that holds an item's name
    /// and an optional icon.
    /// </summary>
    internal class BrowsableTypeInfo<T> : IBrowsableTypeInfo
    {
        public BrowsableTypeInfo(string attributeName, ImageResource icon = null)
        {
            m_AttributeName = attributeName;
            m_Icon = icon;
        }

        public IBrowsableTypeInfo[] GetBaseTypes()
        {
            // No base types: always an empty array.
            return new IBrowsableTypeInfo[0];
        }

        public string GetNameOfNameAttribute()
        {
            return m_AttributeName;
        }

        public MultiLanguageString GetLocalizedTypeName(bool plural)
        {
            // plural is ignored, so singular and plural names are both T's full type name.
            return new MultiLanguageString(TypeName);
        }

        public MultiLanguageString GetLocalizedAttributeName(string attributeName)
        {
            return new MultiLanguageString(attributeName);
        }

        public ImageResource GetIcon()
        {
            return m_Icon;
        }

        /// <summary>
        /// For BrowsableTypeInfo&lt;string&gt; this gives "System.String".
        /// </summary>
        public string TypeName => typeof(T).FullName;

        private readonly string m_AttributeName;
        private readonly ImageResource m_Icon;
    }

    internal class BrowsingFilter : IBrowsingFilter
    {
        public BrowsingFilter()
        {
        }

        public bool MatchesFilter(IBrowsable browsable)
        {
            // Accepts every item.
            return true;
        }

        public object GetExpressionTree(IExpressionTreeGenerator treeGenerator)
        {
            return null;
        }

        public IBrowsingFilter Clone()
        {
            return null;
        }

        public Guid FilterId
        {
            get;
        }
    }

    internal class BrowsingSorter : IBrowsingSorter
    {
        public int Compare(object x, object y)
        {
            throw new NotImplementedException();
        }

        public SortOrder[] GetSortOrders()
        {
            throw new NotImplementedException();
        }

        public IBrowsingSorter Clone()
        {
            // The sorter holds no state, so a new instance is a complete copy.
            return new BrowsingSorter();
        }
    }
}
