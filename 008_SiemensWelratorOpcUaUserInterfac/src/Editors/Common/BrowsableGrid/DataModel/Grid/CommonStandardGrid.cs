/*
 * An abstract grid base that builds its row collection through the subclass and forwards row
 * operations to it. Initialzation stores the subclass's collection twice, as the untyped
 * Collection and as the CommonGridCollection used by Insert, Clear, expand batching and
 * enumeration. Rebuild and Refresh run through the shared m_Events.Fire wrapper. Proxy rows never
 * report children, and other rows answer for themselves only when they are CommonGridRow
 * instances.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Collection;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Proxy;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Grid
{
    abstract class CommonStandardGrid<TGridRow> : StandardGrid<TGridRow>, IBrowsableGrid
    {
        private BrowsableTypeInfo<TGridRow> TypeInfo { get; } = new BrowsableTypeInfo<TGridRow>("CommonEditorGrid");

        public abstract IBrowsable CreateBrowsableRow(IDataNode node, IBrowsable browsable);
        public abstract IBrowsableCollection CreateBrowsableCollection();

        protected override BrowsableTypeInfo<TGridRow> GeTypeInfo() => TypeInfo;

        /// <summary>
        /// Sealed so every subclass gets the same setup. The cast throws InvalidCastException
        /// unless CreateBrowsableCollection returns a CommonGridCollection, and the grid starts
        /// collapsed.
        /// </summary>
        protected sealed override void Initialzation()
        {
            Collection = CreateBrowsableCollection();
            InternalCollection = (CommonGridCollection)Collection;
            IsCollapsed = true;
        }
        /// <summary>
        /// Proxy rows stand for the empty input row and never expand; objects that are not
        /// CommonGridRow report no children.
        /// </summary>
        protected override bool HasGridChildren(IBrowsable parent)
        {
            if (IsRowProxy(parent))
            {
                return false;
            }
            return (parent is CommonGridRow) && ((CommonGridRow)parent).HasChildren(parent);
        }

        protected override bool IsGridDeleted() => false;

        /// <summary>
        /// Set only in Initialzation. Until then Count, Insert, Add, Clear, Rebuild and
        /// GetEnumerator throw NullReferenceException, while the ?.-guarded members do nothing.
        /// </summary>
        protected CommonGridCollection InternalCollection { get; set; }
        public int Count => InternalCollection.Count;

        public object FindRow(object item)
        { return null; }

        public int IndexOf(IBrowsable browsable)
        {
            return Collection.IndexOf(browsable);
        }

        /// <summary>
        /// The text selection only matters when value is null, where it decides how the created
        /// proxy row is built.
        /// </summary>
        public void Insert(int index, object value, EmtyRowPropertyTextSelection emptyRowTextSelection)
        {
            InternalCollection.Insert(index, value, emptyRowTextSelection);
        }

        public void Add(object value)
        {
            InternalCollection.AddRow(value);
        }

        public void Insert(int index, object value)
        {
            InternalCollection.Insert(index, value);
        }
        void Remove(IBrowsableRow value)
        {
            InternalCollection?.Remove(value);
        }
        /// <summary>
        /// Objects that are not IBrowsableRow are ignored without error.
        /// </summary>
        public void Remove(object browsable)
        {
            if (browsable is IBrowsableRow value)
            {
                Remove(value);
            }
        }

        public IBrowsableCollection GetCollection()
        {
            return Collection;
        }

        public void Clear()
        {
            InternalCollection.Clear();
        }

        /// <summary>
        /// The refresh runs inside m_Events.Fire rather than directly on the collection.
        /// </summary>
        public void Refresh()
        {
            m_Events.Fire(() => Collection.Refresh());
        }

        public void Dispose()
        {
            ((IDisposable)Collection)?.Dispose();
        }

        public bool IsCollapsed { get; set; }

        /// <summary>
        /// Row-added notifications stay suppressed until EndExpandAllRows; a grid not yet
        /// initialised ignores both calls.
        /// </summary>
        public void BeginExpandAllRows()
        {
            InternalCollection?.BeginExpandAllRow();
        }
        public void EndExpandAllRows()
        {
            InternalCollection?.EndExpandAllRows();
        }
        /// <summary>
        /// Tests for the IProxyIdentifier interface, whereas IsRowProxy below tests for the
        /// concrete OpcUaGridRowProxy type.
        /// </summary>
        public bool IsProxy(object value)
        {
            return value is IProxyIdentifier;
        }
        public IBrowsable CreateNewRow(IDataNode node, IBrowsable browsable)
        {
            return CreateBrowsableRow(node, browsable);
        }

        public IEnumerator<IBrowsableRow> GetEnumerator()
        {
            return InternalCollection.GetGenericEnumerator();
        }

        public void Rebuild()
        {
            m_Events.Fire(() => InternalCollection.Rebuild());
        }

        protected static bool IsRowProxy(IBrowsable parent)
        {
            return parent is OpcUaGridRowProxy;
        }
    }
}
