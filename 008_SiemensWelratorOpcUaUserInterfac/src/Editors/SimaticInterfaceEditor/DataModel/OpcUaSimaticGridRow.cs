/*
 * Represents one data node as a row of the SIMATIC interface grid. The row exposes the node, its
 * child collection and the injected service provider through GetService. The constructor links the
 * node back to this row and to the parent row's node, so the row tree and the node tree stay
 * paired. Child operations (count, index, insert, append, clear) all go through the collection
 * created in GetChildBrowsableCollection. Until the grid has asked for the row's children, these
 * operations do nothing or return 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic._Interfaces.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataBinding;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// Row Representation of a DataNode for the user
    /// </summary>
    internal class OpcUaSimaticGridRow : CommonGridRow, IWelratorInterfaceRow
    {
        /// <summary>
        /// The injected provider. It is returned for IServiceProvider requests and is also used to
        /// reach the consistency check service and the view.
        /// </summary>
        readonly IServiceProvider m_ServiceProvider;
        /// <summary>
        /// Null until GetChildBrowsableCollection runs; each call to that method replaces it with a
        /// new collection.
        /// </summary>
        IBrowsableCollection m_BrowsableCollection;

        public WelratorInterfaceNodeTypes NodeType { get; set; }

        public bool IsRoot { get; }

        /// <summary>
        /// Checks the known service types first and only then defers to the base row. Asking for
        /// IWelratorInterfaceRow yields this row, and asking for IDataNode yields the wrapped node.
        /// </summary>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IServiceProvider))
            {
                return m_ServiceProvider;
            }
            if (serviceType == typeof(ISimaticConsistencyCheckService))
            {
                return m_ServiceProvider.GetService(typeof(ISimaticConsistencyCheckService));
            }
            if (serviceType == typeof(IBrowsableCollection))
            {
                return m_BrowsableCollection;
            }
            if (serviceType == typeof(IDataNode))
            {
                return m_Node;
            }
            if (serviceType == typeof(IWelratorInterfaceRow))
            {
                return this;
            }
            return base.GetService(serviceType);
        }

        IBrowsable IWelratorInterfaceRow.Parent
        {
            get { return Parent; }
        }

        bool IWelratorInterfaceRow.IsRoot
        {
            get { return IsRoot; }
        }

        T IWelratorInterfaceRow.GetService<T>()
        {
            return GetService(typeof(T)) as T;
        }

        void IWelratorInterfaceRow.RemoveChild(IBrowsable browsable)
        {
            // Does nothing while the child collection has not been built.
            Collection?.Remove(browsable);
        }

        /// <summary>
        /// Removes the given browsable from the parent row's child collection. Nothing happens when
        /// the parent is not an OpcUaSimaticGridRow.
        /// </summary>
        void IWelratorInterfaceRow.RemoveSelf(IBrowsable browsable)
        {
            (Parent as OpcUaSimaticGridRow)?.Collection.Remove(browsable);
        }

        /// <summary>
        /// Returns the current shown nodes in the grid
        /// </summary>
        /// <returns>A list of expanded Rows</returns>
        List<IBrowsableRow> IWelratorInterfaceRow.CurrentExpandedRows()
        {
            var currentlyExpandedRows = new List<OpcUaSimaticGridRow>();
            OpcUaSimaticChildCollection coll = Collection;
            if (coll == null)
            {
                return currentlyExpandedRows.OfType<IBrowsableRow>().ToList();
            }
            // Each entry is cast. Entries that are not OpcUaSimaticGridRow become null here and
            // are dropped by the OfType filter below.
            foreach (object o in coll)
            {
                var currentChild = o as OpcUaSimaticGridRow;
                currentlyExpandedRows.Add(currentChild);
            }
            return currentlyExpandedRows.OfType<IBrowsableRow>().ToList();
        }

        /// <summary>
        /// The node gets this row as Host and the parent row's node as Parent. A row whose parent
        /// is not an OpcUaSimaticGridRow gets a null parent node.
        /// </summary>
        public OpcUaSimaticGridRow(IDataNode node, IBrowsable parent, IClipboardRenderer clipboardRenderer, IServiceProvider serviceProvider, bool isRoot = false) : base(node, parent, clipboardRenderer)
        {
            m_ServiceProvider = serviceProvider;
            m_BrowsableCollection = null;
            m_Node.Host = this;
            m_Node.Parent = GetParentsDataNode();
            IsRoot = isRoot;
            m_PropertyContainer = null;
        }

        public override bool HasChildren(IBrowsable parent)
        {
            if (m_Node == null)
            {
                return false;
            }
            return m_Node != null && m_Node.HasChildren;
        }

        protected override IBrowsableTypeInfo GetBrowsableTypeInfo()
        {
            return new BrowsableTypeInfo<OpcUaSimaticGridRow>("OpcUaSimaticEditorGridRow", GetImage(this));
        }

        protected override IBrowsableCollection GetChildBrowsableCollection(IBrowsable parent)
        {
            // Each call replaces the stored collection, so later child operations act on the most
            // recently created one.
            m_BrowsableCollection = new OpcUaSimaticChildCollection(m_Node, this, m_ServiceProvider);
            return m_BrowsableCollection;
        }

        public override IPropertyContainer GetPropertyContainer()
        {
            // m_PropertyContainer is cleared in the constructor. As long as it stays null, every
            // call builds a fresh container over this row and its node.
            if (m_PropertyContainer == null)
            {
                return new OpcUaSimaticEditorPropertyContainer(this, m_Node);
            }
            return m_PropertyContainer;
        }

        protected override IClipboardSource GetClipboardSource()
        {
            return new ClipboardSource(this);
        }

        protected override string GetResolverId()
        {
            return Services.RowClipboardResolverServiceDlc.DlcId;
        }

        protected override string GetResolversType()
        {
            return typeof(OpcUaSimaticGridRow).FullName;
        }

        /// <summary>
        /// This method is called from the constructor and is sealed, so no subclass override can
        /// run there.
        /// </summary>
        protected override sealed IDataNode GetParentsDataNode()
        {
            return (Parent as OpcUaSimaticGridRow)?.DataNode;
        }

        public void Clear()
        {
            ((OpcUaSimaticChildCollection)m_BrowsableCollection)?.Dispose();
        }

        /// <summary>
        /// Returns the number of children of the browsable collection
        /// </summary>
        /// <returns>The number of children</returns>
        public int NbElements()
        {
            OpcUaSimaticChildCollection collection = (OpcUaSimaticChildCollection)m_BrowsableCollection;
            if (collection == null)
            {
                return 0;
            }
            return collection.Count;
        }

        /// <summary>
        /// Gets the index of a browsable
        /// </summary>
        /// <param name="browsable">Browsable to get from</param>
        /// <returns>The index of the browsable in the collection</returns>
        public int IndexOf(IBrowsable browsable)
        {
            OpcUaSimaticChildCollection collection = (OpcUaSimaticChildCollection)m_BrowsableCollection;
            // Returns 0 while the child collection has not been built; otherwise it returns
            // whatever the collection's IndexOf gives for the browsable.
            if (collection == null)
            {
                return 0;
            }
            return collection.IndexOf(browsable);
        }

        /// <summary>
        /// Inserts a browsable into the collection
        /// </summary>
        /// <param name="startIndex">The index to start with</param>
        /// <param name="node">The node to add</param>
        public void InsertChild(int startIndex, IDataNode node)
        {
            OpcUaSimaticChildCollection collection = (OpcUaSimaticChildCollection)m_BrowsableCollection;
            if (collection == null)
            {
                return;
            }
            int nbElements = collection.Count;
            // An index past the end appends instead. For example, with 3 children a startIndex of
            // 5 goes to AddChild, while a startIndex of 3 is passed on to the collection's
            // InsertChild.
            if (startIndex > nbElements)
            {
                AddChild(node);
                return;
            }
            collection.InsertChild(node, this, startIndex);
        }

        /// <summary>
        /// Adds a browsable to the collection
        /// </summary>
        /// <param name="node">The node to add</param>
        public void AddChild(IDataNode node)
        {
            ((OpcUaSimaticChildCollection)m_BrowsableCollection)?.AddChild(node, this);
        }

        private OpcUaSimaticChildCollection Collection
        {
            get { return (OpcUaSimaticChildCollection) m_BrowsableCollection; }
        }

        #region private methods

        private ImageResource GetImage(IBrowsable rowIdent)
        {
            return SimaticImageResourceHandler.GetImage(rowIdent, GetInterfaceType());
        }

        private ServerInterfaceTypes GetInterfaceType()
        {
            // The interface type is read from the view found through the service provider. If the
            // provider, the view or the value is missing, None is used. The result goes to
            // SimaticImageResourceHandler to choose the row image.
            object serviceObject = m_ServiceProvider?.GetService<IView>()?.GetService(typeof(ServerInterfaceTypes));
            if (serviceObject == null)
            {
                return ServerInterfaceTypes.None;
            }
            return (ServerInterfaceTypes) serviceObject;
        }

        #endregion
    }
}
