/*
 * A grid row collection that places each new row, stamps its idx, and keeps an empty row at the
 * end. Both Insert overloads turn a null value into a proxy row and skip a value already in Rows.
 * They then ask GetIndex for the position and raise the row-added notification unless
 * ShouldSkipObjectAddedEvent is set. The Begin/End pairs set and clear that flag around bulk
 * filling. EndBatchRowCreation also appends a proxy row when the last row is not empty, so each
 * batch ends with one empty row.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection
{
    class CommonGridCollection : StandardBrowsableCollection<IBrowsableRow>, IDeleteHook, ICoreHook
    {
        public CommonGridCollection(IBrowsable host)
        {
            IsAutoFilling = false;
            Host = host;
        }
        public void OnDelete(ICoreObject deletedObject, IDeleteContext deleteContext)
        {
        }

        public IBrowsable FindRow(ObjectId id, out int index)
        {
            index =  -1;
            return null;
        }

        public void Rebuild()
        {
            FireBrowsableCollectionChanged(new BrowsableCollectionChangedEventArgs());
        }
        /// <summary>
        /// Rows is emptied first, then Rebuild raises a collection-changed event so bound views
        /// drop their rows.
        /// </summary>
        public void Clear()
        {
            Rows?.Clear();
            Rebuild();
        }
        public void Insert(int index, object value, EmtyRowPropertyTextSelection emptyRowTextSelection)
        {
            // A null value becomes a proxy row built with this text selection, passed on as the
            // first CreateProxyRow parameter.
            value = value ?? CreateProxyRow(emptyRowTextSelection);
            if (Rows.Contains(value))
            {
                return;
            }

            // GetIndex may move the position one slot earlier so that the trailing empty row stays
            // last.
            index = GetIndex(index, value);

            ((IList)Rows).Insert(index, value);

            //If ShouldSkipObjectAddedEvent is true, means Adding Rows in Bulk, e.g., Scanning Opertation. and Event Trigger can be skipped and call once again after filling the Grid by Scan.
            if (!ShouldSkipObjectAddedEvent)
            {
                // The index passed here is the adjusted one from GetIndex, not the caller's.
                OnRowAdded(value as IBrowsable, index);
            }
        }

        public override void Insert(int index, object value)
        {
            // CreateProxyRow() receives an empty params array, not null, so the proxy is built
            // without a text selection.
            value = value ?? CreateProxyRow();
            if (Rows.Contains(value))
            {
                return;
            }

            index = GetIndex(index, value);

            ((IList)Rows).Insert(index, value);

            //If ShouldSkipObjectAddedEvent is true, means Adding Rows in Bulk, e.g., Scanning Opertation. and Event Trigger can be skipped and call once again after filling the Grid by Scan.
            if (!ShouldSkipObjectAddedEvent)
            {
                OnRowAdded(value as IBrowsable, index);
            }
        }

        /// <summary>
        /// Suppresses row-added notifications until EndExpandAllRows, so each call must be paired
        /// with it.
        /// </summary>
        public void BeginExpandAllRow()
        {
            ShouldSkipObjectAddedEvent = true;
        }
        public void EndExpandAllRows()
        {
            ShouldSkipObjectAddedEvent = false;
        }
        public void BeginBatchRowCreation()
        {
            ShouldSkipObjectAddedEvent = true;
        }
        /// <summary>
        /// Re-enables notifications, then Add(null) goes through Insert(Count, null), which creates
        /// a default proxy row and appends it unless the last row is already empty.
        /// </summary>
        public void EndBatchRowCreation()
        {
            ShouldSkipObjectAddedEvent = false;
            if (!IsEmptyRow())
            {
                Add(null);
            }
        }
        public IEnumerable<IBrowsableRow> Items => Rows.AsReadOnly();

        /// <summary>
        /// A null or empty parameter array gives a default proxy row. Otherwise the first parameter
        /// is cast to EmtyRowPropertyTextSelection, and the cast throws if it is of another type.
        /// </summary>
        protected override object CreateProxyRow(params object[] parameters)
        {
            if (parameters == null)
            {
                return new OpcUaGridRowProxy(Host, this);
            }
            List<object> inputParameters = parameters.ToList();



            if (inputParameters.Count > 0)
            {
                return new OpcUaGridRowProxy(Host, this, (EmtyRowPropertyTextSelection)inputParameters[0]);
            }
            else
            {
                return new OpcUaGridRowProxy(Host, this);
            }

        }

        protected IBrowsable Host { get; }

        /// <summary>
        /// Appends by inserting at Count, so GetIndex's trailing-empty-row rule still applies.
        /// </summary>
        private void Add(object value)
        {
            var index = Count;
            if (index < 0)
            {
                return;
            }

            Insert(index, value);
        }
        /// <summary>
        /// False on an empty list; otherwise it reflects only the last row.
        /// </summary>
        private bool IsEmptyRow() => Rows.Any() && Rows.Last().IsEmptyRow;
        /// <summary>
        /// An index of -1 means append. Non-row values and empty rows keep their position, and a
        /// row's idx is only stamped while it is zero or less. Example: Count 3, last row empty,
        /// non-empty row inserted at -1: index becomes 3, row.idx becomes 2, the empty row's idx
        /// becomes 3, and 2 is returned, so the new row lands before the empty row.
        /// </summary>
        private int GetIndex(int index, object value)
        {
            if (index == -1)
            {
                index = Count;
            }
            if (!(value is IBrowsableRow row) || row.IsEmptyRow)
            {
                if (value is IBrowsableRow emptyRow && emptyRow.idx <= 0) emptyRow.idx = index;
                return index;
            }

            //if the index is last index and if the last element is empty element, that means we are inserting at last to previous of emptyElement
            if (index == Count && Rows.Any() && Rows.Last().IsEmptyRow)
            {
                if (row.idx <= 0) row.idx = index - 1;
                Rows.Last().idx = index;
                return index - 1;
            }

            if (row.idx <= 0) row.idx = index;

            return index;
        }
    }
}
