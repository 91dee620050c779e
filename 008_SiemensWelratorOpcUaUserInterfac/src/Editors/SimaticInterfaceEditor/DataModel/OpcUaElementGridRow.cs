/*
 * A tree-grid row for an OPC UA interface editor that wraps one data node and lazily builds a
 * child collection for it. The row registers itself as the node's host, and the parent row's data
 * node becomes the node's parent. Child rows live in an OpcUaElementsChildCollection created by
 * GetChildBrowsableCollection and read through the Collection property. The insert, add, remove
 * and count members all tolerate that collection being absent. Duplicate children are detected by
 * core object id or by LID path, so the same element is not listed twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.ClipboardService;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    internal class OpcUaElementGridRow
        : CommonGridRow
        , ISimaticInterfaceElementRow
    {
        #region Private Members

        /// <summary>
        /// Handed to every child collection this row builds, and returned from GetService for
        /// IServiceProvider and consistency-check requests.
        /// </summary>
        private readonly IServiceProvider m_ServiceProvider;
        /// <summary>
        /// Holds the latest collection built by GetChildBrowsableCollection; each call replaces it,
        /// so earlier child rows are no longer reachable through this row.
        /// </summary>
        private IBrowsableCollection m_BrowsableCollection;

        #endregion

        #region Construction

        public OpcUaElementGridRow(
            [NotNull] IDataNode node,
            [NotNull] IBrowsable parent,
            IClipboardRenderer clipboardRenderer,
            IServiceProvider serviceProvider)
            : base(node, parent, clipboardRenderer)
        {
            // Host is set before the parent lookup and node-type evaluation, so the node already
            // points back to this row while they run.
            m_ServiceProvider = serviceProvider;
            m_Node.Host = this;
            // Takes the parent row's data node, or null when the parent is not an
            // OpcUaElementGridRow.
            m_Node.Parent = GetParentsDataNode();
            // A node that is not a UaData element node falls back to EnCoDe inside
            // EvaluateNodeType.
            NodeType = EvaluateNodeType(node as UaDataWelratorElementNode);
        }

        /// <summary>
        /// Takes the node type from the caller instead of evaluating it. Unlike the other
        /// constructor, it leaves the node's Parent unset.
        /// </summary>
        public OpcUaElementGridRow(
            [NotNull] IDataNode node,
            [NotNull] IBrowsable parent,
            IClipboardRenderer clipboardRenderer,
            WelratorInterfaceNodeTypes simaticInterfaceNodeTypes,
            IServiceProvider serviceProvider)
            : base(node, parent, clipboardRenderer)
        {
            m_ServiceProvider = serviceProvider;
            m_Node.Host = this;
            NodeType = simaticInterfaceNodeTypes;
        }

        #endregion

        #region IBrowsable

        public override bool HasChildren(IBrowsable parent)
        {
            // Only UaData element nodes get the special rules below; every other node uses the
            // base answer.
            if (m_Node is UaDataWelratorElementNode uaDataSimaticElementNode)
            {
                // A tag table is always shown as expandable, whatever its contents.
                if (uaDataSimaticElementNode.IsTagTable)
                {
                    return true;
                }

                // Both null-conditionals let a missing element node or a missing member service
                // fall through to the base check.
                var iMember = uaDataSimaticElementNode.ElementNode?.GetService<IMember>();
                if (iMember?.TypeData.IsAnyString == true)
                {
                    // For string types, only an array is expandable; a single string, however
                    // long, shows no expander.
                    return iMember.TypeData.IsArray;
                }

                return base.HasChildren(parent);
            }

            return base.HasChildren(parent);
        }

        #endregion

        protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
        {
            {
                // Both BrowsableTypeInfo instances are built with this fixed type-info string.
                var typeInfo = "OpcUaSimaticEditorGridRow";
                new BrowsableTypeInfo<OpcUaElementGridRow>(typeInfo);
                return new BrowsableTypeInfo<OpcUaElementGridRow>(typeInfo);
            }
        }

        /// <summary>
        /// Returns null for nodes that are not UaDataWelratorElementNode, so such rows get no child
        /// collection and Collection stays null.
        /// </summary>
        protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
        {
            var uaDataSimaticElementNode = m_Node as UaDataWelratorElementNode;
            if (uaDataSimaticElementNode == null)
            {
                return null;
            }
            // Builds a new collection on every call, so each call discards the previous child rows
            // held by this row.
            m_BrowsableCollection = new OpcUaElementsChildCollection(uaDataSimaticElementNode, this, m_ServiceProvider);

            return m_BrowsableCollection;
        }

        public override IPropertyContainer GetPropertyContainer() => new OpcUaElementPropertyContainer(this, m_Node);

        protected override IClipboardSource GetClipboardSource()
        {
            return new UserInterface.Clipboard.ClipboardSource(this);
        }

        protected override string GetResolverId() => SimaticRowClipboardResolverServiceDlc.DlcId;

        protected override string GetResolversType() => typeof(OpcUaElementGridRow).FullName;

        /// <summary>
        /// Sealed because the first constructor calls it, so no further override can run before a
        /// derived constructor has finished.
        /// </summary>
        protected sealed override IDataNode GetParentsDataNode() => (Parent as OpcUaElementGridRow)?.DataNode;

        #region IService

        /// <summary>
        /// Checks the requested types in order and answers locally; any other type goes to the base
        /// implementation.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IServiceProvider))
            {
                return m_ServiceProvider;
            }
            else if (serviceType == typeof(ISimaticConsistencyCheckService))
            {
                return m_ServiceProvider.GetService<ISimaticConsistencyCheckService>();
            }
            else if (serviceType == typeof(WelratorInterfaceNodeTypes))
            {
                return NodeType;
            }
            else if (serviceType == typeof(IDataNode))
            {
                return m_Node;
            }
            else if (serviceType == typeof(ISimaticInterfaceElementRow))
            {
                return this;
            }
            else
            {
                return base.GetService(serviceType);
            }
        }

        #endregion

        #region ISimaticInterfaceElementGridRowModel

        public WelratorInterfaceNodeTypes NodeType { set; get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns 0 while no child collection exists, so index checks that use it accept only 0 in
        /// that state.
        /// </summary>
        public int NbElements()
        {
            return Collection?.Count ?? 0;
        }

        /// <summary>
        /// Unlike the explicit InsertChild, an out-of-range index or a null argument is ignored
        /// here rather than clamped. For example, with 3 children, startIndex 4 or -1 returns
        /// without doing anything.
        /// </summary>
        public void CreateCollectionAndInsertChild(int startIndex, IDataNode rootNode, IDataNode node)
        {
            if (startIndex > NbElements() || startIndex < 0)
            {
                return;
            }

            if (node == null)
            {
                return;
            }

            if (rootNode == null)
            {
                return;
            }

            // To ensure the collection exists
            var tempCollection = GetChildBrowsableCollection(this) as OpcUaElementsChildCollection;
            if (tempCollection == null)
            {
                return;
            }

            var count = tempCollection.Count;
            // If the fresh collection has fewer children than the checked index, the node is
            // appended instead of being inserted.
            if (startIndex > count)
            {
                AddChild(rootNode, node);
            }
            else
            {
                tempCollection.InsertChild(rootNode, node, this, startIndex);
            }
        }

        public void AddChild(IDataNode rootNode, IDataNode node)
        {
            // Does nothing while no child collection exists.
            Collection?.AddChild(rootNode, node, this);
        }

        #endregion

        #region ISimaticInterfaceElementRow

        /// <inheritdoc cref="ISimaticInterfaceElementRow.FindRow" />
        object ISimaticInterfaceElementRow.FindRow(object item)
        {
            return FindRowImpl(item);
        }

        /// <inheritdoc cref="ISimaticInterfaceElementRow.DisposeCollection" />
        void ISimaticInterfaceElementRow.DisposeCollection()
        {
            // The children are copied to a list first so that removing them does not alter the
            // sequence being enumerated.
            var browsables = Collection?.OfType<IBrowsable>().ToList();
            if (browsables != null)
            {
                foreach (var browsable in browsables)
                {
                    Collection.Remove(browsable);
                }
            }
            // After disposal, the field still refers to the disposed collection until
            // GetChildBrowsableCollection runs again.
            Collection?.Dispose();
        }

        /// <inheritdoc cref="ISimaticInterfaceElementRow.IsRowExpanded" />
        bool ISimaticInterfaceElementRow.IsRowExpanded() => IsExpanded;

        /// <inheritdoc cref="ISimaticInterfaceElementRow.NbRowsOfExpandedRows" />
        int ISimaticInterfaceElementRow.NbRowsOfExpandedRows() => Collection?.Count ?? 0;

        /// <inheritdoc cref="ISimaticInterfaceElementRow.CurrentExpandedRows" />
        List<IBrowsableRow> ISimaticInterfaceElementRow.CurrentExpandedRows()
        {
            var uaRows = new List<OpcUaElementGridRow>();
            if (Collection == null)
            {
                return uaRows.OfType<IBrowsableRow>().ToList();
            }

            foreach (var item in Collection)
            {
                // Items that are not OpcUaElementGridRow become null here and are dropped by the
                // OfType filter on return.
                var uaRow = item as OpcUaElementGridRow;
                uaRows.Add(uaRow);
            }
            return uaRows.OfType<IBrowsableRow>().ToList();
        }

        /// <inheritdoc cref="ISimaticInterfaceElementRow.RemoveChild" />
        void ISimaticInterfaceElementRow.RemoveChild(IBrowsable browsable)
        {
            Collection?.Remove(browsable);
        }

        /// <inheritdoc cref="ISimaticInterfaceElementRow.AddChild" />
        bool ISimaticInterfaceElementRow.AddChild(IBrowsable browsable)
        {
            // A candidate is rejected in three cases: there is no collection, the same browsable
            // is already indexed, or another row has the same LID path. A candidate that is not an
            // OpcUaElementGridRow is also rejected.
            var tempCollection = Collection;
            if (tempCollection == null)
            {
                return false;
            }

            if (tempCollection.FindRowIndex(browsable) >= 0)
            {
                return false;
            }

            if (!ShouldAddedToList(browsable))
            {
                return false;
            }

            tempCollection.AddRow(browsable);
            return true;
        }

        /// <inheritdoc cref="ISimaticInterfaceElementRow.InsertChild" />
        void ISimaticInterfaceElementRow.InsertChild(int startIndex, IDataNode rootNode, IDataNode node)
        {
            // An index that is negative or past the end is clamped to the child count, so the node
            // is inserted at the end. With 5 children, -1 and 9 both become 5.
            if (startIndex < 0)
            {
                startIndex = NbElements();
            }

            if (startIndex > NbElements() || startIndex < 0)
            {
                startIndex = NbElements();
            }

            if (node == null)
            {
                return;
            }

            if (rootNode == null)
            {
                return;
            }

            var tempCollection = Collection;
            if (tempCollection == null)
            {
                return;
            }

            // If the node is already listed, the collection is refreshed instead of gaining a
            // second row for it.
            if (CheckIfNodeIsAlreadyInList(node))
            {
                tempCollection.Refresh();
                return;
            }

            var count = tempCollection.Count;
            if (startIndex > count)
            {
                AddChild(rootNode, node);
            }
            else
            {
                tempCollection.InsertChild(rootNode, node, this, startIndex);
            }
        }
        #endregion

        #region Property

        /// <summary>
        /// Null until GetChildBrowsableCollection has run for a UaDataWelratorElementNode, so every
        /// member that uses it must handle null.
        /// </summary>
        private OpcUaElementsChildCollection Collection => m_BrowsableCollection as OpcUaElementsChildCollection;

        /// <summary>
        /// Compares the id against each child row's core object id. Empty ids never match on either
        /// side.
        /// </summary>
        private bool DoesRowExist(string coreObjectId)
        {
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return false;
            }

            var elementRows = Collection?.OfType<OpcUaElementGridRow>();
            if (elementRows == null)
            {
                return false;
            }

            foreach (var opcUaElementRow in elementRows)
            {
                var itemCoreObjectId = opcUaElementRow.GetCoreObjectId();
                if (!string.IsNullOrEmpty(itemCoreObjectId) && itemCoreObjectId.Equals(coreObjectId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares LID paths element-wise through Equal. Child rows without a data node are
        /// skipped.
        /// </summary>
        private bool DoesRowExist(IReadOnlyList<uint> lidPath)
        {
            if (lidPath == null)
            {
                return false;
            }

            var elementRows = Collection?.OfType<OpcUaElementGridRow>();
            if (elementRows == null)
            {
                return false;
            }

            foreach (var opcUaElementRow in elementRows)
            {
                var itemDataNode = opcUaElementRow.DataNode;
                if (itemDataNode != null && itemDataNode.LidPath().Equal(lidPath))
                {
                    return true;
                }
            }

            return false;
        }

        private object FindRowImpl(object item)
        {
            return null;
        }

        /// <summary>
        /// A node that is not a UaDataWelratorElementNode, or null, falls back to EnCoDe.
        /// </summary>
        private static WelratorInterfaceNodeTypes EvaluateNodeType(UaDataWelratorElementNode node) =>
            node?.EvaluateNodeType() ?? WelratorInterfaceNodeTypes.EnCoDe;

        #endregion

        #region Internal Methods

        /// <summary>
        /// Only OpcUaElementGridRow candidates can be added. A row whose LID path already appears
        /// among the children is refused.
        /// </summary>
        private bool ShouldAddedToList(IBrowsable browsable)
        {
            if (Collection == null)
            {
                return false;
            }

            if(!(browsable is OpcUaElementGridRow newRow))
            {
                return false;
            }
            // A candidate without a data node is not guarded against here.
            var elementToAddLidPath = newRow.DataNode.LidPath();
            var itemExist = DoesRowExist(elementToAddLidPath);
            return !itemExist;
        }

        private bool CheckIfNodeIsAlreadyInList(IDataNode dataNode)
        {
            if (dataNode == null)
            {
                return false;
            }

            // Core objects are matched by their core object id and all other nodes by their LID
            // path, so a core object without a UaDataWelratorElementNode is never reported as
            // present.
            if (dataNode.IsCoreObject())
            {
                if (!(dataNode is UaDataWelratorElementNode uaDataSimaticElementNode))
                {
                    return false;
                }

                var coreObjectId = uaDataSimaticElementNode.GetCoreObjectId();
                var itemExist = DoesRowExist(coreObjectId);
                return itemExist;
            }

            // Nodes that are not core objects are always matched by their LID path.
            var lidPath = dataNode.LidPath();
            return DoesRowExist(lidPath);
        }

        #endregion
    }
}
