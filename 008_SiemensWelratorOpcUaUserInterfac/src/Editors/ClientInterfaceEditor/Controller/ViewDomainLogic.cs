using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    /// <summary>
    /// Class as root for all view domain logics that are responsible for editor entries.
    /// </summary>
    internal class ViewDomainLogic : IInterfaceEditorViewDomainLogic
    {
        /// <summary>
        /// Services are looked up through this provider on every access and never cached, so each
        /// call sees whatever the provider currently returns.
        /// </summary>
        private readonly IServiceProvider m_ServiceProvider;

        /// <summary>
        /// Gets the model change service from the service provider
        /// </summary>
        private IModelChangeService ModelChangeService => m_ServiceProvider?.GetService(typeof(IModelChangeService)) as IModelChangeService;

        /// <summary>
        /// Gets the node selection provider service from the service provider
        /// </summary>
        private INodeSelectionProviderService NodeSelectionProviderService => m_ServiceProvider.GetService(typeof(INodeSelectionProviderService)) as INodeSelectionProviderService;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="serviceProvider"></param>
        protected ViewDomainLogic(IServiceProvider serviceProvider)
        {
            // ModelChangeService tolerates a null provider and every helper then does nothing.
            m_ServiceProvider = serviceProvider;
        }

        /// <summary>
        /// Handle notifications
        /// </summary>
        /// <param name="notification"></param>
        public virtual void HandleNotification(IEventNotification notification)
        {
        }

        /// <summary>
        /// Handles the server notifications
        /// </summary>
        /// <param name="notification">The notification.</param>
        public virtual void HandleServerNotifications(IOpcUaNotification notification)
        {
        }

        /// <summary>
        /// Cleanup resources
        /// </summary>
        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Sends a message to model change observers to rebuild the tree.
        /// </summary>
        protected void RebuildNodes(IOpcUaNotification notification)
        {
            // A null notification is dropped here and never reaches the model change observers.
            if (notification == null)
            {
                return;
            }

            ModelChangeService?.RebuildNodes(notification);
        }

        /// <summary>
        /// Gets the view object by id
        /// </summary>
        /// <param name="viewId">the id of the view</param>
        /// <returns>View object or null</returns>
        protected IView GetView(string viewId)
        {
            // A null or empty id returns null without asking the model change service.
            if (string.IsNullOrEmpty(viewId))
            {
                return null;
            }

            return ModelChangeService?.GetView(viewId);
        }

        /// <summary>
        /// Sends a message to model change observers to update the node from navigation tree.
        /// </summary>
        /// <param name="selectedNode"></param>
        protected void UpdateNodeSelection(object selectedNode)
        {
            // A null selection is ignored, so neither the observers nor the node selection
            // provider change.
            if (selectedNode == null)
            {
                return;
            }

            // Observers are told first; the node selection provider gets the same object only as
            // an IDataNode, so any other type reaches SetSelection as null.
            ModelChangeService?.UpdateNodeSelection(selectedNode);
            NodeSelectionProviderService?.SetSelection(selectedNode as IDataNode);
        }

        /// <summary>
        /// Sends a message to model change observers to update the interface id from navigation tree.
        /// </summary>
        /// <param name="id"></param>
        protected void UpdateInterfaceId(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            ModelChangeService?.UpdateInterfaceId(id);
        }

        /// <summary>
        /// Sends a message to model change observers to refresh the treenodes
        /// </summary>
        protected void RefreshTreeNodes()
        {
            ModelChangeService?.RefreshTreeNodes();
        }

        /// <summary>
        /// Finds the IDataNode object to select
        /// </summary>
        /// <param name="viewId">the id of the view which the grid belongs to</param>
        /// <param name="commandObjects">the objects which is inserted</param>
        /// <returns></returns>
        protected IDataNode FindNodeIdToSelect(string viewId, IList commandObjects)
        {
            // A null or empty viewId gives a null view, which is passed on unchanged.
            return RowSelectorService.FindNodeIdToSelect(GetView(viewId), commandObjects);
        }

        /// <summary>
        /// Sends a message to model change observers to set selection in grid
        /// </summary>
        /// <param name="viewId">the view id</param>
        /// <param name="dataNode">the corresponding  data node</param>
        protected void SetSelectionToRow(string viewId, IDataNode dataNode)
        {
            // Only the data node is checked; viewId goes to the observers as given, even when
            // null.
            if (dataNode == null)
            {
                return;
            }

            ModelChangeService?.SetSelectionToRow(viewId, dataNode);
        }

        /// <summary>
        /// Inserts content to the list
        /// </summary>
        /// <param name="handler">the handler</param>
        /// <param name="startIndex">the start index</param>
        protected void InsertContent(object handler, int startIndex)
        {
            // The insert only goes ahead when the ReadWrite view exposes an OpcUaCommonGrid;
            // otherwise nothing happens.
            var viewReadWrite = (IServiceProvider)GetView("ReadWrite");
            var grid = viewReadWrite?.GetService(typeof(Automation.Basics.Browsing.IBrowsable)) as OpcUaCommonGrid;
            if (grid == null)
            {
                return;
            }

            // Any IReadOnlyList of ListDataNode is accepted here, while the overload without a
            // start index needs a concrete List.
            var listDataNodes = handler as IReadOnlyList<ListDataNode>;
            if (listDataNodes == null)
            {
                return;
            }

            ModelChangeService?.InsertContentToList(listDataNodes, startIndex);
        }

        /// <summary>
        /// Inserts content to the list
        /// </summary>
        /// <param name="handler">the handler</param>
        protected void InsertContent(object handler)
        {
            var viewReadWrite = (IServiceProvider)GetView("ReadWrite");
            var grid = viewReadWrite?.GetService(typeof(Automation.Basics.Browsing.IBrowsable)) as OpcUaCommonGrid;
            if (grid == null)
            {
                return;
            }

            // Only a concrete List of ListDataNode is accepted; other list types are silently
            // ignored.
            var listDataNodes = handler as List<ListDataNode>;
            if (listDataNodes == null)
            {
                return;
            }

            // Appends after the last row: with 5 rows in the grid the new nodes start at index 5.
            ModelChangeService?.InsertContentToList(listDataNodes, grid.Count);
        }

        /// <summary>
        /// Inserts content to the browsable at the specified position or at the end as default
        /// </summary>
        /// <param name="browsable">the browsable</param>
        /// <param name="newNodeList">the list to insert</param>
        /// <param name="startIndex">the start index</param>
        protected void InsertContent(IBrowsable browsable, object newNodeList, int startIndex)
        {
        }

        /// <summary>
        /// Sends a message to model change observers to write the content of an existing ListDataNode
        /// to an existing list handler and update of the grid
        /// </summary>
        /// <param name="listDataNodes">the list of listDataNodes</param>
        protected void WriteContent(IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            // A null collection is ignored and nothing is written.
            if (listDataNodes == null)
            {
                return;
            }

            ModelChangeService?.WriteContentToList(listDataNodes);
        }

        /// <summary>
        /// Writes the content from grid to list handler
        /// </summary>
        /// <param name="handler">the handler</param>
        protected void WriteContent(object handler)
        {
            // Anything that is not an IInterfaceListHandler, null included, is silently ignored.
            IInterfaceListHandler interfaceListHandler = handler as IInterfaceListHandler;
            if (interfaceListHandler == null)
            {
                return;
            }

            ModelChangeService?.WriteContentToList(interfaceListHandler);
        }

        /// <summary>
        /// Sends a message to model change observers to rebuild a grid
        /// </summary>
        /// <param name="viewType">Type of the view for which the grid should be rebuild.</param>
        protected void RebuildGrid(ViewType viewType)
        {
            ModelChangeService?.RebuildGrid(viewType);
        }

        /// <summary>
        /// Sends a message to model change observers to rebuild a grid for all views
        /// </summary>
        protected void RebuildGrid()
        {
            ModelChangeService?.RebuildGrid();
        }

        /// <summary>
        /// Sends a message to model change observers to write the content of an existing ListDataNode
        /// to an existing list handler and update of the grid
        /// </summary>
        /// <param name="listHandler">the list of listDataNodes</param>
        protected void WriteContent(IInterfaceListHandler listHandler)
        {
            // Typed overload with the same null rule as the object overload above.
            if (listHandler == null)
            {
                return;
            }

            ModelChangeService?.WriteContentToList(listHandler);
        }

        /// <summary>
        /// Sends a message to model change observers to clear the content of the list
        /// </summary>
        protected void ClearList()
        {
            ModelChangeService?.ClearList();
        }

        /// <summary>
        /// Sends a message to model change observers to change the header text.
        /// </summary>
        protected void SetHeaderText(string text)
        {
            // A null or empty text leaves the current header unchanged.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            ModelChangeService?.SetHeaderText(text);
        }
    }
}
