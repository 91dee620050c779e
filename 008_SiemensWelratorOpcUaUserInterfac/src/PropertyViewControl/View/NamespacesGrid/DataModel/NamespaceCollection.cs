/*
 * Holds the rows of the namespaces grid as a flat browsable collection and tells subscribers about
 * every row change. Update rebuilds the contents: Clear removes rows one at a time from the front,
 * then each INamespaceObject is wrapped in a NamespaceRow and appended through Add. Add and
 * RemoveAt raise CollectionChangedEvent through OnRowAdded and OnRowRemoved. GetRelatedObjects
 * returns the collection itself, so the grid sees one level of rows with no child relations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel
{
    class NamespaceCollection : IBrowsable, IBrowsableCollection, ICollection, IEnumerable, IDisposable, IBrowsableCollectionEvents
    {
        /// <summary>
        /// Positions in this list are the positions reported in change events, so the list must
        /// only be changed through Add and RemoveAt if subscribers are to stay in step.
        /// </summary>
        protected List<NamespaceRow> Rows = new List<NamespaceRow>();

        #region additional functionality
        public IBrowsable NamespacesBrowsableGrid { get; set; }
        /// <summary>
        /// Stored by SetPreloadAttributes and returned unchanged by GetPreloadAttributes; it stays
        /// null until set.
        /// </summary>
        private string[] PreLoadedAttributes;
        /// <summary>
        /// A null list still clears the collection first, so subscribers get removal events and the
        /// grid ends up empty. Duplicate entries each become their own row, in list order.
        /// </summary>
        public void Update(List<INamespaceObject> namespaces)
        {
            Clear();
            if (namespaces == null)
                return;

            foreach (INamespaceObject item in namespaces)
            {
                NamespaceRow row = new NamespaceRow(item);
                Add(row);
            }
        }
        #endregion

        /// <summary>
        /// The cast throws InvalidCastException for anything that is not a NamespaceRow, before the
        /// list changes; null passes the cast and is stored. The reported position is Count - 1, so
        /// adding to a collection of two rows reports position 2.
        /// </summary>
        public void Add(object value)
        {
            Rows.Add((NamespaceRow)value);
            OnRowAdded((NamespaceRow)value, Rows.Count - 1);
        }
        private void Clear()
        {
            // Removing at index 0 until empty raises one event per row: with three rows, three
            // removal events are raised, each reporting index 0.
            while (Rows.Count > 0)
            {
                RemoveAt(0);
            }
        }
        /// <summary>
        /// An index outside the list throws ArgumentOutOfRangeException from the list indexer. A
        /// null entry is left in place and raises no event.
        /// </summary>
        public void RemoveAt(int index)
        {
            IBrowsable actual = Rows[index];
            if (actual == null)
            {
                return;
            }
            if (Rows.Contains((NamespaceRow)actual))
            {
                Rows.RemoveAt(index);
                OnRowRemoved(actual , index);
            }
        }
        /// <summary>
        /// The type info uses "NamespaceCollection" as its name attribute and has no icon; its type
        /// name comes from the generic argument's full name.
        /// </summary>
        public IBrowsableTypeInfo GetBrowsableType()
        { return new NamespaceTypeInfo<UserInterface.Editors.Common.BrowsableGrid.Collections.BrowsableCollection<NamespaceRow>>("NamespaceCollection", null); }

        /// <summary>
        /// All arguments are ignored and the same instance is returned.
        /// </summary>
        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        { return this; }

        public bool IsLink { get { return false; } }
        public bool IsDeleted { get { return false; } } 

        public bool SupportsMultiRelationQuery { get { return false; } } 
          
        /// <summary>
        /// Enumerates the backing list directly, so adding or removing rows during enumeration
        /// makes the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
        }
        public int Count
        {
            get
            {
                return Rows.Count;
            }
        }

        public object SyncRoot 
        {
            get { return null; }
        }

        public bool IsSynchronized 
        { 
            get 
            {
                return true;
            } 
        }

        /// <summary>
        /// Empties the list without raising removal events, unlike Clear.
        /// </summary>
        public void Dispose()
        {
            Rows.Clear();
        }

        #region not implemented yet
        public void SetPreloadAttributes(string[] value)
        {
            PreLoadedAttributes = value;
        }

        public string[] GetPreloadAttributes() { return PreLoadedAttributes; } 
        /// <summary>
        /// A value that is not a NamespaceRow throws InvalidCastException; null returns false.
        /// </summary>
        public bool Contains(IBrowsable value) 
        {
            if (value == null)
            {
                return false;
            }

            return Rows.Contains((NamespaceRow)value);
        }
        /// <summary>
        /// Returns -1 both for null and for a row that is not in the list.
        /// </summary>
        public int IndexOf(IBrowsable value) 
        {
            if (value == null)
            {
                return -1;
            }
            return Rows.IndexOf((NamespaceRow)value); 
        }
        public void Refresh() { }
        public IBrowsingFilter CloneFilter() { return null; } 
        public IBrowsingSorter CloneSorter() { return null; } 
        public bool ApplyFilter(IBrowsingFilter filter) { return false; } 
        public bool ApplySorter(IBrowsingSorter sorter) { return false; } 
        /// <summary>
        /// Read-only access; an out-of-range index throws from the list indexer.
        /// </summary>
        public IBrowsable this[int index] 
        {
            get 
            {
                return Rows[index];
            }
        } 
        public int PageSize { get; set; } 
        public BrowsableCollectionBehavior Behavior { get { return BrowsableCollectionBehavior.CollectionAndIndexer; } }
        #endregion

        public event BrowsableCollectionChangedEventHandler CollectionChangedEvent;

        /// <summary>
        /// The explicit interface event forwards to the public event, so handlers added through
        /// either are invoked by the same raise.
        /// </summary>
        event BrowsableCollectionChangedEventHandler IBrowsableCollectionEvents.CollectionChangedEvent
        {
            add { CollectionChangedEvent += value; }
            remove { CollectionChangedEvent -= value; }
        }

        /// <summary>
        /// Raises only when at least one handler is subscribed, with the collection as sender.
        /// </summary>
        protected void FireBrowsableCollectionChanged(BrowsableCollectionChangedEventArgs args)
        {
            if (CollectionChangedEvent != null)
                CollectionChangedEvent(this, args);
        }

        protected void OnRowAdded(IBrowsable row, int atPosition)
        {
            // Passes -1 as the second argument and the insertion position as the third; the
            // removal helpers use the reverse pattern.
            BrowsableCollectionChangedEventArgs args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, -1, atPosition));
            FireBrowsableCollectionChanged(args);
        }

        protected void OnRowRemoved(IBrowsable row)
        {
            // The position is looked up with IndexOf at the time of the call, so the row must
            // still be in the list for a real index to be reported.
            BrowsableCollectionChangedEventArgs args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, IndexOf(row), -1));
            FireBrowsableCollectionChanged(args);
        }

        protected void OnRowRemoved(IBrowsable row, int index)
        {
            // RemoveAt passes the position the row had before it was taken out of the list.
            BrowsableCollectionChangedEventArgs args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, index, -1));
            FireBrowsableCollectionChanged(args);
        }
    }
}
