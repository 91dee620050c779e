/*
 * Drives the tree panel of the client interface editor. It turns server notifications (node
 * refresh, undo/redo, deletion) and UI events (clicks, drag-drop, copy-paste, deletion,
 * initialisation, selection queries) into calls on per-configuration node services, then refreshes
 * the tree, header, interface id and list content. Services come through NodeService<T>, using the
 * configuration id fixed in the constructor. A click on a tree node is the central path: it either
 * loads an existing client interface or creates a new one, and UpdatePanels reuses that path after
 * a drag-drop. Tree rebuilds go through UpdateTreeNodes, which runs its work on the UI thread.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Multiuser;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.CommonServices;
using NotificationType = Siemens.Welrator.OpcUa.UserInterface.Observer.NotificationType;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.Controller;
using Siemens.Automation.UI.Controls.Grid;
using System;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    internal class ClientInterfaceEditorTreeViewDomainLogic : ClientInterfaceEditorDomainLogicCommon
    {
        /// <summary>
        /// Source of every node service used here; it stays null when no IOpcUaService is
        /// available.
        /// </summary>
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        /// <summary>
        /// Client configuration id that scopes every service lookup made through
        /// NodeService&lt;T&gt;.
        /// </summary>
        private readonly string m_ClientConfigurationId;

        public ClientInterfaceEditorTreeViewDomainLogic(string clientConfigurationId, IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            m_ClientConfigurationId = clientConfigurationId;
            IOpcUaService opcuaService = serviceProvider.GetService<IOpcUaService>();
            if (opcuaService == null)
            {
                return;
            }
            var serviceFactory = opcuaService.ServiceFactory;
            m_ListNodeFactoryService = serviceFactory.GetService<IListNodeFactoryService>();
            // The factory is given the configuration id once here, and NodeService<T> passes it
            // again on each lookup.
            m_ListNodeFactoryService.SetConfigurationId(m_ClientConfigurationId);
        }

        #region INotificationObserver

        /// <summary>
        /// Handles refresh, undo/redo and deletion, then forwards every server notification to the
        /// base class.
        /// </summary>
        public override void HandleServerNotifications(IOpcUaNotification notification)
        {
            if (notification.NotificationType == OpcUaNotificationType.OnRefreshNodes)
            {
                HandleTreeNodeRefreshNotification(notification as IOpcUaRefreshTreeNodesNotification);
            }
            if (notification.NotificationType == OpcUaNotificationType.OnUndoRedo)
            {
                HandleUndoRedoNotification(notification as IOpcUaUndoRedoNotification);
            }
            if (notification.NotificationType == OpcUaNotificationType.OnObjectDelete)
            {
                HandleObjectDeletdNotification(notification as IOpcUaObjectDeletedNotification);
            }
            base.HandleServerNotifications(notification);
        }

        #endregion

        #region IEventObserver

        /// <summary>
        /// Dispatches by NotificationType. Casts use as, so a mismatched type reaches its handler
        /// as null; only the UpdateTreeNodes branch checks its cast before acting.
        /// </summary>
        public override void HandleNotification(IEventNotification eventNotification)
        {
            if (eventNotification.NotificationType == NotificationType.TreeNodeClicked)
            {
                HandleTreeNodeClickedNotification(eventNotification as ITreeEventNotification);
            }
            if (eventNotification.NotificationType == NotificationType.DragDrop)
            {
                HandleDragDropNotification(eventNotification as ITreeDragDropNotification);
            }
            if (eventNotification.NotificationType == NotificationType.BusinesslogicInitialize)
            {
                ReadTreenodes();
            }
            if (eventNotification.NotificationType == NotificationType.UpdateInterfaceId)
            {
                UpdateInterfaceId(eventNotification as IInterfaceIdUpdateNotification);
            }
            if (eventNotification.NotificationType == NotificationType.UpdateSelectedNode)
            {
                UpdateSelectedTreeNode(eventNotification as IUpdateNodeSelectionNotification);
            }
            if (eventNotification.NotificationType == NotificationType.TreeNodeDeleted)
            {
                TreeNodeDeleted(eventNotification as INodeDeleteNotification);
            }
            if (eventNotification.NotificationType == NotificationType.CopyPaste)
            {
                CopyPasteHandler(eventNotification as ICopyPasteNotification);
            }
            if (eventNotification.NotificationType == NotificationType.SelectedTreeNode)
            {
                HandleSelectedTreeNodeNotification(eventNotification as ISelectedTreeNodeRequest);
            }
            if (eventNotification.NotificationType == NotificationType.UpdateTreeNodes)
            {
                // Answers the request sent by the read/write panel's UpdateTreeNode: the tree is
                // rebuilt, then the handler carried in Data is shown. Data that is not an
                // IInterfaceListHandler reaches WriteContent as null.
                var notification = eventNotification as ICommonEventNotification;
                if (notification == null)
                {
                    return;
                }
                UpdateTreeNodes(new RebuildTreeNodesNotification());
                WriteContent(notification.Data as IInterfaceListHandler);
            }
        }

        #endregion

        /// <summary>
        /// Always rebuilds the tree first. When a core object id is given and maps to a list
        /// handler, it also updates the header and interface id to that handler.
        /// </summary>
        private void HandleTreeNodeRefreshNotification(IOpcUaRefreshTreeNodesNotification eventNotification)
        {
            UpdateTreeNodes(new RebuildTreeNodesNotification());
            var coreObjectId = eventNotification.CoreObjectId;
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return;
            }
            var commonService = m_ListNodeFactoryService.GetService<ICommonListNodeService>(m_ClientConfigurationId);
            var listHandler = commonService.FindClientInterfaceListHandlerByCoreObjectId(coreObjectId);
            if (listHandler == null)
            {
                return;
            }
            SetHeaderText(listHandler.Name);
            UpdateInterfaceId(listHandler.Id);
        }

        /// <summary>
        /// Request/response: the caller reads the selected tree node back from ReturnValue.
        /// </summary>
        private void HandleSelectedTreeNodeNotification(ISelectedTreeNodeRequest eventNotification)
        {
            eventNotification.ReturnValue = GetSelectedTreeNode();
        }

        /// <summary>
        /// The undo description comes from the folder type of the drop target. ShowFeedback,
        /// UpdatePanels and WriteContent are passed so the service can report errors and refresh
        /// the panels.
        /// </summary>
        private void HandleDragDropNotification(ITreeDragDropNotification eventNotification)
        {
            var description = new UndoDescriptions(ListNodeUtilities.EvaluateTypeFromFolder(eventNotification.TargetNode));
            NodeService<IDragDropNodeService>().TreeDragDrop(eventNotification.Data, eventNotification.TargetNode, ShowFeedback, UpdatePanels, description.Description, WriteContent);
        }

        /// <summary>
        /// Replays a click on dataNode with the handler's id set, so
        /// HandleTreeNodeClickedNotification takes its load-existing branch instead of creating a
        /// node. Only handler.Id is used.
        /// </summary>
        private void UpdatePanels(IInterfaceListHandler handler, IDataNode dataNode)
        {
            HandleTreeNodeClickedNotification(new TreeEventNotification(dataNode, ViewType.Tree, Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes.Types.ClientInterface)
            {
                ClientInterfaceId = handler.Id,
            });
        }

        /// <summary>
        /// A null paste result leaves everything unchanged. Otherwise the interface id, header and
        /// selection follow the pasted node, and the tree is rebuilt last.
        /// </summary>
        private void CopyPasteHandler(ICopyPasteNotification notification)
        {
            var result = NodeService<ITreeNodeService>().CopyPaste(notification.Data);
            if (result == null)
            {
                return;
            }
            UpdateInterfaceId(result.ClientInterfaceListHandler.Id);
            SetHeaderText(result.ClientInterfaceListHandler.Name);
            UpdateNodeSelection(result.ListNode);
            UpdateTreeNodes(new RebuildTreeNodesNotification());
        }

        /// <summary>
        /// Data must be a List&lt;IInterfaceListHandler&gt;. Any other type or an empty list is
        /// ignored, and only the first handler is passed to DeletNodes.
        /// </summary>
        private void TreeNodeDeleted(INodeDeleteNotification notification)
        {
            var delteNodes = notification.Data as List<IInterfaceListHandler>;
            if (delteNodes == null)
            {
                return;
            }
            if (delteNodes.Count == 0)
            {
                return;
            }
            NodeService<ITreeNodeService>()?.DeletNodes(delteNodes[0]);
        }

        private void UpdateSelectedTreeNode(IUpdateNodeSelectionNotification selectionNotification)
        {
            if (selectionNotification == null)
            {
                return;
            }
            // Stores the node that later reads of SelectedTreeNode return.
            SelectedTreeNode = selectionNotification.GetSelectedObject;
        }

        private void UpdateInterfaceId(IInterfaceIdUpdateNotification interfaceIdUpdate)
        {
            if (interfaceIdUpdate == null)
            {
                return;
            }
            // Keeps the current interface id, taken from the notification.
            InterfaceId = interfaceIdUpdate.GetInterfaceId;
        }

        /// <summary>
        /// Rebuilds the tree for the deleted object on the UI thread.
        /// </summary>
        private void HandleObjectDeletdNotification(IOpcUaObjectDeletedNotification notification)
        {
            Action uioDeleted = () =>
            {
                UpdateTreeNodes(notification);
            };

            if (InvokeRequired())
            {
                Invoke(uioDeleted);
                return;
            }
            uioDeleted();
        }

        #region UndoRedo

        /// <summary>
        /// Every change type rebuilds the tree. GetChildren stops there, while other changes also
        /// set InterfaceId to the list handler found for the first configuration id, if one exists.
        /// </summary>
        private void HandleUndoRedoNotification(IOpcUaUndoRedoNotification notification)
        {
            Action handleUndoRedoNotification =() =>
            {
                if (notification?.ConfigurationIds == null)
                {
                    return;
                }
                if (notification.GetModelChangeTypes == ModelChangeTypes.GetChildren)
                {
                    UpdateTreeNodes(notification);
                    return;
                }
                UpdateTreeNodes(notification);
                var configurationId = notification.ConfigurationIds.FirstOrDefault();
                if (string.IsNullOrEmpty(configurationId))
                {
                    return;
                }
                var listHandler = NodeService<ICommonListNodeService>().FindClientInterfaceListHandlerByCoreObjectId(configurationId);
                if (listHandler == null)
                {
                    return;
                }
                UpdateInterfaceId(listHandler.Id);
            };

            if (InvokeRequired())
            {
                Invoke(handleUndoRedoNotification);
                return;
            }
            handleUndoRedoNotification();
        }

        #endregion

        /// <summary>
        /// A notification with a client interface id loads the existing handler and shows its id,
        /// header and content. Without an id, the None interface type does nothing. Any other type
        /// makes AddTreeNode create an entry; its ids and name are written back into the
        /// notification, so the sender sees them, and then the id, header, selection and content
        /// are updated and ClearList is called.
        /// </summary>
        private void HandleTreeNodeClickedNotification(ITreeEventNotification notification)
        {
            SetSelectedObject(notification);
            if (!string.IsNullOrEmpty(notification.ClientInterfaceId))
            {
                // The returned handler is used without a null check, so the service must return
                // one for the given id.
                var listHandler = NodeService<ITreeNodeService>().GetClientInterfaceListHandler(notification.ClientInterfaceId, notification.CoreObjectId);
                UpdateInterfaceId(listHandler.Id);
                SetHeaderText(listHandler.Name);
                WriteContent(listHandler);
                return;
            }
            if (notification.InterfaceType == Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes.Types.None)
            {
                return;
            }
            var result = NodeService<ITreeNodeService>().AddTreeNode(notification.Data, notification.InterfaceType);
            if (result == null)
            {
                return;
            }
            notification.ClientInterfaceId = result.ClientInterfaceListHandler.Id;
            notification.CoreObjectId = result.CoreObjectId;
            notification.NodeName = result.ClientInterfaceListHandler.Name;
            UpdateInterfaceId(result.ClientInterfaceListHandler.Id);
            SetHeaderText(result.ClientInterfaceListHandler.Name);
            UpdateNodeSelection(result.ListNode);
            WriteContent(result.ClientInterfaceListHandler);
            ClearList();
        }

        /// <summary>
        /// Nothing is read when no tree service is available.
        /// </summary>
        private void ReadTreenodes()
        {
            var opcUaService = NodeService<ITreeNodeService>();
            opcUaService?.ReadTreeNodes();
        }

        /// <summary>
        /// Rebuilds nodes from the notification, rereads them from the service and then refreshes
        /// the tree, in that order, on the UI thread.
        /// </summary>
        private void UpdateTreeNodes(IOpcUaNotification notification)
        {
            Action refreshTreeView = () =>
            {
                RebuildNodes(notification);
                ReadTreenodes();
                RefreshTreeNodes();
            };

            if (InvokeRequired())
            {
                Invoke(refreshTreeView);
                return;
            }
            refreshTreeView();
        }

        /// <summary>
        /// Resolves a node service of type T scoped to this panel's client configuration.
        /// </summary>
        private T NodeService<T>() where T : class
        {
            return m_ListNodeFactoryService.GetService<T>(m_ClientConfigurationId);
        }
    }
}
