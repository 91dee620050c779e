/*
 * Implements a list-backed browsable collection whose row edits raise collection-changed events,
 * plus a sorted variant that keeps proxy rows at the end. BrowsableCollectionExtensions accepts
 * only rows of type T and silently ignores anything else or an out-of-range index. It reports each
 * add or removal through the base OnRowAdded and OnRowRemoved helpers. StandardBrowsableCollection
 * replaces the row list when a sorter is applied.
 */
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections
{
   /// <summary>
   /// Browsable collection that keeps its rows in a list and raises change events.
   /// </summary>
   /// <typeparam name="T">The row type.</typeparam>
   internal class BrowsableCollectionExtensions<T> : BrowsableCollection<T> where T : class
   {
      #region Properties
      /// <summary>
      /// Gets or sets whether the object added event is skipped.
      /// </summary>
      protected bool ShouldSkipObjectAddedEvent { get; set; }

      /// <summary>
      /// Indicating wether an autofiller is executed.
      /// </summary>
      public bool IsAutoFilling { get; set; }
      #endregion

      #region Overrides
        /// <summary>
        /// Accepts every filter without touching Rows; together with the null clones below,
        /// filtering in this class never changes which rows are shown.
        /// </summary>
        protected override bool ApplyMyFilter(IBrowsingFilter filter)
        {
            return true;
        }

        protected override bool ApplyMySorter(IBrowsingSorter sorter)
        {
            return true;
        }

        protected override IBrowsingFilter CloneMyFilter()
        {
            return null;
        }

        protected override IBrowsingSorter CloneMySorter()
        {
            return null;
        }

        protected override IBrowsingSorter Sorter { get; set; }

        /// <summary>
        /// No core object is mapped to a row here, so callers always get null.
        /// </summary>
        public override IBrowsable RowBusinessLogic(ICoreObject coreRow)
        {
            return null;
        }

        public override void Insert(int index, object value)
        {
            InsertRow(index, value);
        }

        /// <summary>
        /// The cast selects the object overload below; without it the call would resolve to this
        /// method again and recurse.
        /// </summary>
        public override void Remove(IBrowsable browsable)
        {
            this.Remove((object)browsable);
        }

        public override int FindRowIndex(IBrowsable browsable)
        {
            return (IndexOf(browsable));
        }

        protected override object CreateProxyRow(params object[] parameters)
        {
            return null;
        }

        protected override void RefreshGrid()
        {
        }

      /// <summary>
      /// Reports a page size of 0, and MyCopyTo copies nothing, so CopyTo leaves the target array
      /// untouched.
      /// </summary>
      protected override int MyPageSize()
      {
         return 0;
      }

      protected override void MyCopyTo(Array array, int index)
      {
      }
      #endregion

      private void RemoveRow(T value)
        {
            if (Rows == null)
                return;

            Rows.Remove(value);
        }

        /// <summary>
        /// Appends the row, then looks its index up again, so with three rows the event reports
        /// position 3; if the same row was already present, IndexOf finds the earlier copy and
        /// reports that index. No event is raised when the row is not an IBrowsable, because
        /// IndexOf then returns -1.
        /// </summary>
        public void AddRow(object value)
        {
            T item = value as T;
            if (item == null)
                return;

            if (Rows == null)
                return;

            Rows.Add(item);

            int index = IndexOf(item as IBrowsable);
            if (index < 0)
                return;

            OnRowAdded(item as IBrowsable, index);
        }

        /// <summary>
        /// An index at or beyond the end delegates to AddRow, so with three rows InsertRow(5, x)
        /// appends at position 3; a negative index or a non-T value is dropped without an event.
        /// </summary>
        public void InsertRow(int startIndex, object value)
        {
            T item = value as T;
            if (item == null)
                return;

            if (Rows == null)
                return;

            if (startIndex < 0)
                return;

            int count = Rows.Count;
            if (startIndex >= count)
            {
                this.AddRow(value);
                return;
            }

            Rows.Insert(startIndex, item);

            OnRowAdded(item as IBrowsable, startIndex);
        }

        public void Remove(object value)
        {
            T item = value as T;
            if (item == null)
                return;

            // The index is read before removal so the event can carry the old position; a row not
            // in the list yields -1.
            int index = IndexOf(item as IBrowsable);

            if (Rows != null)
                Rows.Remove(item);

            OnRowRemoved(item as IBrowsable, index);
        }

        /// <summary>
        /// Deletes the underlying core object only; Rows is not changed and no collection event is
        /// raised here.
        /// </summary>
        public void Delete(ICoreObject value)
        {
            if (value == null)
                return;

            if (value.IsDeleted)
                return;

            value.Delete();
        }

        /// <summary>
        /// Indexes outside 0..Count-1 and null slots are ignored without an event.
        /// </summary>
        public void RemoveAt(int index)
        {
            if (Rows == null)
                return;

            if (index < 0)
                return;

            if (index >= Rows.Count)
                return;

            T item = Rows[index];
            if (item == null)
                return;

            this.RemoveRow(item);

            OnRowRemoved(item as IBrowsable);
        }

        public IEnumerator<T> GetGenericEnumerator()
        {
            return Rows.GetEnumerator();
        }
    }

   /// <summary>
   /// Browsable collection that sorts its rows and keeps the proxy row last.
   /// </summary>
   /// <typeparam name="T">The row type.</typeparam>
   internal abstract class StandardBrowsableCollection<T> : BrowsableCollectionExtensions<T> where T : class
   {
      protected override IBrowsingFilter CloneMyFilter()
      {
         return null;
      }

      protected override IBrowsingSorter CloneMySorter()
      {
         return null;
      }

      protected override bool ApplyMyFilter(IBrowsingFilter filter)
      {
         return true;
      }

      protected override bool ApplyMySorter(IBrowsingSorter sorter)
      {
         // Sorter is stored even when null. A null sorter reorders every row, proxies included, by
         // idx and returns false; otherwise each row must be an IBrowsableRow, or the casts throw.
         Sorter = sorter;
         if (sorter == null)
         {
            Rows = Rows.Select(x => x).OrderBy(x => ((IBrowsableRow)x).idx).ToList();
            return false;
         }
         // If we have a sorter for an Attribute type, the Attribute Proxies will be sorted: We don't want this (and also, the IComparer can't handle the case)

         List<T> proxies = Rows.Select(x => x).Where(x => ((IBrowsableRow)x).IsProxy).ToList();
         // Non-proxy rows are ordered by the sorter used as an IComparer<IBrowsableRow>, and
         // proxies keep their relative order, so [A, P, C, B] becomes [A, B, C, P].
         List<T> rows = Rows.Select(x => x).Where(x => !((IBrowsableRow)x).IsProxy).OrderBy(x => x as IBrowsableRow, sorter as IComparer<IBrowsableRow>).ToList();

         // The proxy rows are kept and placed last.
         rows.AddRange(proxies);

         Rows = rows;
         return true;
      }

      protected override int MyPageSize()
        {
            return 0;
        }

      protected override void RefreshGrid()
      {
      }

      protected override void MyCopyTo(Array array, int index)
      {
      }

      /// <summary>
      /// Appends without raising CollectionChangedEvent; a value that is not T throws
      /// InvalidCastException.
      /// </summary>
      protected void Add(IBrowsable value)
      {
         Rows.Add((T) value);
      }
   }
}
