using System;
using System.Collections;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections
{
    /// <summary>
    /// Base class, already providing all the infrastructural methods.
    /// </summary>
    internal abstract class BrowsableCollection<T> : IBrowsable, IBrowsableCollection, ICollection, IEnumerable, IDisposable, IBrowsableExtension, IBrowsableCollectionEvents where T : class
   {
      /// <summary>
      /// Derived classes may replace the whole list, for example when sorting.
      /// </summary>
      protected List<T> Rows { get; set; } = new List<T>();

      private string[] PreLoadedAttributes;

      private BrowsableTypeInfo<BrowsableCollection> TypeInfo { get; } = new BrowsableTypeInfo<BrowsableCollection>("BrowsableCollection");

      #region Inner type and constructors
      // This can only be instantiated by derived classes
      protected BrowsableCollection()
        {
        }
        #endregion

        #region IBrowsableCollection Members

        public IBrowsable this[int index]
        {
            // Throws for an index out of range; returns null when the row is not an IBrowsable.
            get { return Rows[index] as IBrowsable; }
        }
        public abstract IBrowsable RowBusinessLogic(ICoreObject coreRow);

        public BrowsableCollectionBehavior Behavior
        {
            // Always the normal behavior, whatever is requested.
            get { return BrowsableCollectionBehavior.Normal; }
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        protected abstract bool ApplyMyFilter(IBrowsingFilter filter);

        public bool ApplyFilter(IBrowsingFilter filter)
        {
            return ApplyMyFilter(filter);
        }

        protected abstract bool ApplyMySorter(IBrowsingSorter sorter);

        public bool ApplySorter(IBrowsingSorter sorter)
        {
            return ApplyMySorter(sorter);
        }

        protected abstract IBrowsingFilter CloneMyFilter();

        /// <summary>
        /// Gets or sets the sorter.
        /// </summary>
        protected abstract IBrowsingSorter Sorter { get; set; }

        public IBrowsingFilter CloneFilter()
        {
            return CloneMyFilter();
        }

        protected abstract IBrowsingSorter CloneMySorter();

        public IBrowsingSorter CloneSorter()
        {
            return CloneMySorter();
        }

        public bool Contains(IBrowsable value)
        {
            // Values of another type are reported as absent rather than causing a cast error.
            return value is T && Rows.Contains((T)value);
        }

        public void CopyTo(Array array, int index)
        {
            MyCopyTo(array, index);
        }

        public void Dispose()
        {
            // Only the row list is cleared; the rows themselves are not disposed.
            Rows.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        public string[] GetPreloadAttributes()
        {
            return PreLoadedAttributes;
        }

        public int IndexOf(IBrowsable value)
        {
            // -1 for values that are not row objects, matching List.IndexOf for missing items.
            if (!(value is T))
                return -1;

            return Rows.IndexOf((T)value);
        }

        public abstract void Insert(int index, object value);

        public abstract int FindRowIndex(IBrowsable browsable);

        public abstract void Remove(IBrowsable browsable);

        public void Refresh()
        {
            RefreshGrid();
        }

        public void SetPreloadAttributes(string[] value)
        {
            PreLoadedAttributes = value;
        }

        public int PageSize
        {
            get { return MyPageSize(); }
            // The setter ignores the value; the page size always comes from MyPageSize.
            set { }
        }
        #endregion

        #region Abstract Methods

        protected abstract void RefreshGrid();
      protected abstract int MyPageSize();
      protected abstract void MyCopyTo(Array array, int index);

      protected abstract object CreateProxyRow(params object[] parameters);

        #endregion

        #region IBrowsableEvents Members
        /// <summary>
        /// Occurs when events are raised on the collection.
        /// All clients should listen for this event if they are not relying on polling for updates.
        /// </summary>
        public event BrowsableCollectionChangedEventHandler CollectionChangedEvent;

        /// <summary>
        /// The explicit interface event shares the handlers of the public event, so subscribing
        /// through either reaches the same subscribers.
        /// </summary>
        event BrowsableCollectionChangedEventHandler IBrowsableCollectionEvents.CollectionChangedEvent
        {
            add { CollectionChangedEvent += value; }
            remove { CollectionChangedEvent -= value; }
        }

      /// <summary>
      /// Fires the <see cref="IBrowsableCollection.CollectionChangedEvent"/> event.
      /// </summary>
      /// <param name="args">Event arguments holding the data necessary to modify the collection(i.e. items adds, moves, removes).</param>
      protected void FireBrowsableCollectionChanged(BrowsableCollectionChangedEventArgs args)
        {
            // Handlers run on the calling thread before this method returns.
            if (CollectionChangedEvent != null)
                CollectionChangedEvent(this, args);
        }

        /// <summary>
        /// Call this when a row is added to the list, this method knows how to create a <see cref="BrowsableCollectionChangedEventArgs"/>,
        ///  <see cref="IBrowsableCollection.Add"/> or <see cref="IBrowsableCollection.Insert"/>
        /// </summary>
        /// <param name="row">The business logic row that was added to the list. If this was added with <see cref="IBrowsableCollection.Insert"/> this
        /// parameter is not used</param>
        /// <param name="atPosition">New position in the collection.</param>
        protected void OnRowAdded(IBrowsable row, int atPosition)
        {
            // An old index of -1 marks the change as an addition.
            var args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, -1, atPosition));
            FireBrowsableCollectionChanged(args);
        }

        /// <summary>
        /// Call this when a row is removed from the list, this method knows how to create a <see cref="BrowsableCollectionChangedEventArgs"/>,
        /// Use if the row's position in the collection has not been changed.
        /// </summary>
        /// <param name="row">The business logic row that was removed from the list.</param>
        protected void OnRowRemoved(IBrowsable row)
        {
            // The index is looked up now, so this must be called before the row is taken out of
            // Rows; afterwards it would be -1.
            var args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, IndexOf(row), -1));
            FireBrowsableCollectionChanged(args);
        }

        /// <summary>
        /// Call this when a row is removed from the list, this method knows how to create a <see cref="BrowsableCollectionChangedEventArgs"/>,
        /// Use if the row's position in the collection has been changed (pass the original index).
        /// </summary>
        /// <param name="row">The business logic row that was removed from the list.</param>
        /// <param name="index">The old index of the row.</param>
        protected void OnRowRemoved(IBrowsable row, int index)
        {
            // A new index of -1 marks the change as a removal.
            var args = new BrowsableCollectionChangedEventArgs(new BrowsableCollectionEventArgs(row, index, -1));
            FireBrowsableCollectionChanged(args);
        }
      #endregion

        #region Unimplemented members
        public bool IsLink => false;
      public bool IsDeleted => false;
      public bool IsSynchronized => true;

      public bool SupportsMultiRelationQuery => false;

      /// <summary>
      /// No sync root is provided, even though IsSynchronized reports true.
      /// </summary>
      public object SyncRoot => null;

      public IBrowsableTypeInfo GetBrowsableType()
      {
         return TypeInfo;
      }

      public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter,
                                                    string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            // Relations are not resolved; the collection itself is returned whatever the arguments
            // are.
            return this;
        }
        #endregion
    }
}
