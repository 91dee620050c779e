/*
 * Builds the flat child rows of one server-side element: each node returned by the root's list
 * handler is wrapped by ServerInterfaceChildCollectionService.CreateServerNode together with the
 * root node and shown as an OpcUaSimaticGridRow. The root node and the service provider are stored
 * at construction, so InsertChild and AddChild build later rows against the same root the initial
 * list used.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.Collections;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel
{
    /// <summary>
    /// The flat hierarchy of upper Simatic Element
    /// </summary>
    internal class OpcUaSimaticChildCollection : StandardBrowsableCollection<CommonGridRow>
    {
        /// <summary>
        /// m_RootNode is set before the rows are created and is kept, because InsertChild and
        /// AddChild pass it to CreateServerNode.
        /// </summary>
        public OpcUaSimaticChildCollection(IDataNode node, IBrowsable parent, IServiceProvider serviceProvider)
        {
            m_ServiceProvider = serviceProvider;
            m_RootNode = node;
            CreateChildRows(m_RootNode, parent);
        }

        /// <summary>
        /// Each call creates a fresh child-collection service and clipboard renderer, and passes
        /// false as the row's last argument, the same value used for the initial rows.
        /// </summary>
        public void InsertChild(IDataNode node, IBrowsable parent, int startIndex)
        {
            var childCollectionService = new ServerInterfaceChildCollectionService(m_ServiceProvider);

            Insert(startIndex, new OpcUaSimaticGridRow(childCollectionService.CreateServerNode(node, m_RootNode), parent, new ServerClipboardRenderer(), m_ServiceProvider, false));
        }

        public void AddChild(IDataNode node, IBrowsable parent)
        {
            var childCollectionService = new ServerInterfaceChildCollectionService(m_ServiceProvider);

            Add(new OpcUaSimaticGridRow(childCollectionService.CreateServerNode(node, m_RootNode), parent, new ServerClipboardRenderer(), m_ServiceProvider, false));
        }

        /// <summary>
        /// A null root node or a null handler leaves the collection empty. Unlike the element child
        /// list, no visibility or folder filter is applied, so every list node gets a row.
        /// </summary>
        private void CreateChildRows(IDataNode rootNode, IBrowsable parent)
        {
            var childCollectionService = new ServerInterfaceChildCollectionService(m_ServiceProvider);
            var handler = rootNode?.CreateListHandler();
            if (handler == null)
                return;

            foreach (IDataNode node in handler.GetListNodes())
                Add(new OpcUaSimaticGridRow(childCollectionService.CreateServerNode(node, rootNode), parent, new ServerClipboardRenderer(), m_ServiceProvider, false));
        }

        private readonly IDataNode m_RootNode;
        private readonly IServiceProvider m_ServiceProvider;
    }
}
