/*
 * Drives the reader/writer list panel of the client interface editor. It turns server
 * notifications (undo/redo, object deletion) and UI events (drag-drop, load, copy-paste, delete,
 * can-paste, attribute writes) into calls on per-configuration node services. Every service is
 * resolved through NodeService<T>, keyed by the client configuration id fixed in the constructor.
 * Results come back into the view through base-class callbacks such as WriteContent, InsertContent
 * and SetHeaderText, passed either directly or bundled into a GuiUpdater. Selection state
 * (SelectedTreeNode, InterfaceId) is pushed in by notifications and read back when pasting,
 * dropping or clearing warnings.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Automation.Multiuser;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using NotificationType = Siemens.Welrator.OpcUa.UserInterface.Observer.NotificationType;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.Controller;
using Siemens.Automation.UI.Controls.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller
{
    internal class ClientInterfaceEditorReadWriteViewDomainLogic : ClientInterfaceEditorDomainLogicCommon
    {
        /// <summary>
        /// Source of every node service used here. It is set only when the service provider yields
        /// an IOpcUaService; otherwise it stays null.
        /// </summary>
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        /// <summary>
        /// Client configuration id that scopes every service lookup made through
        /// NodeService&lt;T&gt;.
        /// </summary>
        private readonly string m_ClientConfigurationId;

        public ClientInterfaceEditorReadWriteViewDomainLogic(string clientConfigurationId, IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            m_ClientConfigurationId = clientConfigurationId;
            // The null-conditional call sends a null provider into the same early return as a
            // missing OPC UA service.
            IOpcUaService opcuaService = serviceProvider?.GetService<IOpcUaService>();
            if (opcuaService == null)
            {
                return;
            }
            var serviceFactory = opcuaService.ServiceFactory;
            m_ListNodeFactoryService = serviceFactory.GetService<IListNodeFactoryService>();
            // The factory is given the configuration id once here, and NodeService<T> passes the
            // same id again on each lookup.
            m_ListNodeFactoryService.SetConfigurationId(m_ClientConfigurationId);
        }

        #region INotificationObserver

        /// <summary>
        /// Handles undo/redo and object deletion for this panel, then always forwards the
        /// notification to the base class so its handling still runs.
        /// </summary>
        public override void HandleServerNotifications(IOpcUaNotification notification)
        {
            if (notification.NotificationType == OpcUaNotificationType.OnUndoRedo)
            {
                // The as-cast yields null for a notification of another type; the handler's lambda
                // returns early on a null notification.
                HandleUndoRedoNotification(notification as IOpcUaUndoRedoNotification);
            }
            if (notification.NotificationType == OpcUaNotificationType.OnObjectDelete)
            {
                HandleObjectDeletedNotification();
            }
            base.HandleServerNotifications(notification);
        }

        #endregion

        #region IEventObserver

        /// <summary>
        /// Routes a UI event by its NotificationType. Drag-drop returns at once, and the other
        /// types are tested one after another. Casts use as, so a mismatched object arrives as
        /// null; the id and selection handlers ignore null.
        /// </summary>
        public override void HandleNotification(IEventNotification eventNotification)
        {
            if ((eventNotification.NotificationType == NotificationType.DragDrop))
            {
                // This is a direct cast, so a DragDrop notification that does not implement
                // IDragDropNotification throws InvalidCastException here.
                var dragDropNotification = (IDragDropNotification)eventNotification;
                HandleDragDropNotification(dragDropNotification.Data, dragDropNotification.StartIndex);
                return;
            }

            if (eventNotification.NotificationType == NotificationType.LoadClientInterface)
            {
                HandleLoadClientInterfaceNotification(eventNotification as ILoadClientInterfaceListNotification);
            }

            if (eventNotification.NotificationType == NotificationType.UpdateInterfaceId)
            {
                UpdateInterfaceId(eventNotification as IInterfaceIdUpdateNotification);
            }

            if (eventNotification.NotificationType == NotificationType.UpdateSelectedNode)
            {
                UpdateSelectedTreeNode(eventNotification as IUpdateNodeSelectionNotification);
            }

            if (eventNotification.NotificationType == NotificationType.CopyPaste)
            {
                CopyPasteHandler(eventNotification as ICopyPasteNotification);
            }

            if (eventNotification.NotificationType == NotificationType.ListNodeDeleted)
            {
                ListNodeDeleted(eventNotification as INodeDeleteNotification);
            }
            if (eventNotification.NotificationType == NotificationType.CanPaste)
            {
                HandleCanPasteRequest(eventNotification as ICanPasteRequest);
            }
            if (eventNotification.NotificationType == NotificationType.WriteAttribute)
            {
                WriteAttribute(eventNotification);
            }
        }

        #endregion

        /// <summary>
        /// Clears tree-view consistency warnings before deleting. It then hands the list service
        /// the callbacks it needs to rewrite the list, select a row and find which node id to
        /// select afterwards.
        /// </summary>
        private void ListNodeDeleted(INodeDeleteNotification notification)
        {
            RemoveConsistencyCheckWarnings("TreeView");
            NodeService<IListNodeService>().Delete(notification.Data, WriteContent, SetSelectionToRow, FindNodeIdToSelect);
        }

        /// <summary>
        /// Forwards an attribute edit to the attribute writer, and only a missing service skips the
        /// call. If the notification is not an EventNotification carrying
        /// AttributeNotificationData, the node and old name passed on are null.
        /// </summary>
        private void WriteAttribute(IEventNotification eventNotification)
        {
            var dataNodeEditService = NodeService<INodeAttributeWriterService>();
            var _notificationData = (eventNotification as EventNotification)?.Data as AttributeNotificationData;
            dataNodeEditService?.WriteAttributes(_notificationData?.DataNode, _notificationData?.OldNodeName);
        }

        /// <summary>
        /// Sets request.ReturnValue to true only when a valid node is selected and the copy-paste
        /// service accepts the data. On rejection the service's message code is shown and
        /// ReturnValue keeps its previous value.
        /// </summary>
        private void HandleCanPasteRequest(ICanPasteRequest request)
        {
            if (request == null)
            {
                return;
            }
            // Shows feedback on its own when no interface exists yet.
            if (!IsValidNodeSelected())
            {
                return;
            }

            var copyPasteService = NodeService<ICopyPasteListNodeService>();
            FeedbackArgs args;
            if (copyPasteService.CanPaste(request.Data, out args))
            {
                request.ReturnValue = true;
            }
            else
            {
                ShowFeedback(args.MessageCode);
            }
        }

        /// <summary>
        /// Pastes at the notification's start index; the GuiUpdater gives the service the callbacks
        /// it uses to report feedback and refresh the panels.
        /// </summary>
        private void CopyPasteHandler(ICopyPasteNotification notification)
        {
            IGuiUpdater helper = CreateGuiUpdater();

            NodeService<ICopyPasteListNodeService>().InsertNodes(notification.Data, notification.StartIndex, helper);
        }

        /// <summary>
        /// Stores the node pushed from the tree panel; the drop, paste-check and warning-clearing
        /// steps later read SelectedTreeNode.
        /// </summary>
        private void UpdateSelectedTreeNode(IUpdateNodeSelectionNotification selectionNotification)
        {
            if (selectionNotification == null)
            {
                return;
            }
            SelectedTreeNode = selectionNotification.GetSelectedObject;
        }

        /// <summary>
        /// Keeps the current interface id; an empty id makes IsValidNodeSelected refuse pastes.
        /// </summary>
        private void UpdateInterfaceId(IInterfaceIdUpdateNotification interfaceIdUpdate)
        {
            if (interfaceIdUpdate == null)
            {
                return;
            }
            InterfaceId = interfaceIdUpdate.GetInterfaceId;
        }

        /// <summary>
        /// Loads the client interface named in the notification and shows its name and content. The
        /// selected object is recorded first, so it changes even when the notification carries no
        /// interface id and nothing is loaded.
        /// </summary>
        private void HandleLoadClientInterfaceNotification(ILoadClientInterfaceListNotification notification)
        {
            SetSelectedObject(notification);
            if (string.IsNullOrEmpty(notification.ClientInterfaceId))
            {
                return;
            }
            var listHandler = NodeService<ICommonListNodeService>().LoadClientInterface(notification.ClientInterfaceId, notification.CoreObjectId);
            if (listHandler == null)
            {
                return;
            }
            SetHeaderText(listHandler.Name);
            WriteContent(listHandler);
        }

        /// <summary>
        /// Sends UpdateTreeNodes to the tree panel through the event observer; the tree-view logic
        /// answers it by rebuilding its nodes and passing this handler to WriteContent.
        /// </summary>
        private void UpdateTreeNode(IInterfaceListHandler listHandler)
        {
            var eventObserver = GetEventObserver();
            var notifications = new EventNotification(NotificationType.UpdateTreeNodes, ViewType.Tree, Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes.Types.None, listHandler, null);
            eventObserver.Notify(notifications);
        }

        /// <summary>
        /// GuiUpdater callback that brings all panels in line after a change. The steps run in this
        /// order: the tree, the header, the selected node, the interface id taken from the node's
        /// configuration object id, and finally this list's content.
        /// </summary>
        private void UpdatePanels(IInterfaceListHandler listHandler, IDataNode treeNode)
        {
            UpdateTreeNode(listHandler);
            SetHeaderText(listHandler.Name);
            UpdateNodeSelection(treeNode);
            UpdateInterfaceId(treeNode.CorrespondingConfigurationObjectId);
            WriteContent(listHandler);
        }

        /// <summary>
        /// GuiUpdater callback that inserts the given list nodes into this panel at startIndex.
        /// </summary>
        private void UpdateReaderWriterPanel(IReadOnlyList<ListDataNode> listHandler, int startIndex)
        {
            InsertContent(listHandler, startIndex);
        }

        /// <summary>
        /// Clears read/write view warnings before dropping, then lets the drag-drop service insert
        /// at startIndex under the currently selected tree node.
        /// </summary>
        private void HandleDragDropNotification(object nodes, int startIndex)
        {
            RemoveConsistencyCheckWarnings("ReadWrite");
            IGuiUpdater helper = CreateGuiUpdater();
            NodeService<IDragDropNodeService>().DragDrop(nodes, startIndex, SelectedTreeNode, helper);
        }

        #region UndoRedo

        /// <summary>
        /// Empties the list and resets the header to the default data-access text.
        /// InvokeRequired/Invoke move the work onto the UI thread when the notification arrives on
        /// another thread.
        /// </summary>
        private void HandleObjectDeletedNotification()
        {
            Action handleObjectDeletedNotification = () =>
            {
                ClearList();
                SetHeaderText(ClientEditor.DataAccess);
            };

            if (InvokeRequired())
            {
                Invoke(handleObjectDeletedNotification);
                return;
            }
            handleObjectDeletedNotification();
        }

        /// <summary>
        /// Refreshes the panel after an undo/redo that is not a GetChildren change, using the first
        /// configuration id; FirstOrDefault gives null on an empty list. If no list handler
        /// matches, the panel is reset as after a deletion. Otherwise GetHandlersNodes is called on
        /// the handler before its name and content are shown.
        /// </summary>
        private void HandleUndoRedoDeleteObject(IOpcUaUndoRedoNotification notification)
        {
            var configurationId = notification.ConfigurationIds.FirstOrDefault();
            var commonService = NodeService<ICommonListNodeService>();
            var differentNodeService = commonService?.FindClientInterfaceListHandlerByCoreObjectId(configurationId);
            if (differentNodeService == null)
            {
                SetHeaderText(ClientEditor.DataAccess);
                ClearList();
                return;
            }
            commonService.GetHandlersNodes(differentNodeService);
            SetHeaderText(differentNodeService.Name);
            WriteContent(differentNodeService);
        }

        /// <summary>
        /// Any change type other than GetChildren goes through HandleUndoRedoDeleteObject. A
        /// GetChildren change reads the handler's nodes for the first configuration id and
        /// refreshes the id, header and content. All of this runs on the UI thread.
        /// </summary>
        private void HandleUndoRedoNotification(IOpcUaUndoRedoNotification notification)
        {
            Action handleUndoRedoNotification = () =>
            {
                if (notification?.ConfigurationIds == null)
                {
                    return;
                }
                if (notification.GetModelChangeTypes != Automation.ObjectFrame.Notification.ModelChangeTypes.GetChildren)
                {
                    HandleUndoRedoDeleteObject(notification);
                    return;
                }
                var configurationId = notification.ConfigurationIds.FirstOrDefault();
                var listHandler = NodeService<ICommonListNodeService>().ReadHandlersNodes(configurationId);
                if (listHandler == null)
                {
                    return;
                }
                UpdateInterfaceId(listHandler.Id);
                SetHeaderText(listHandler.Name);
                WriteContent(listHandler);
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
        /// True only when SelectedTreeNode is an AbstractTreeViewNode; null or any other object
        /// gives false.
        /// </summary>
        private bool IsNodeSelected()
        {
            return SelectedTreeNode is AbstractTreeViewNode;
        }

        /// <summary>
        /// An empty InterfaceId gives feedback and false, while a missing tree node gives false
        /// without feedback.
        /// </summary>
        private bool IsValidNodeSelected()
        {
            if (string.IsNullOrEmpty(InterfaceId))
            {
                ShowFeedback(FeedbackMessageCodes.FirstCreateNewNode);
                return false;
            }
            return IsNodeSelected();
        }

        /// <summary>
        /// Resolves a node service of type T scoped to this panel's client configuration.
        /// </summary>
        private T NodeService<T>() where T : class
        {
            return m_ListNodeFactoryService.GetService<T>(m_ClientConfigurationId);
        }

        /// <summary>
        /// Clears the invalid-node marks held for the selected interface in the named view, then
        /// rebuilds that view's grid. If SelectedTreeNode is not an AbstractTreeViewNode, the
        /// as-cast yields null and null is passed as the handler.
        /// </summary>
        private void RemoveConsistencyCheckWarnings(string viewId)
        {
            var view = GetView(viewId);
            var consistencyCheckService = view.GetService<IClientConsistencyCheckService>();
            var grid = ((IServiceProvider)view).GetService(typeof(Automation.UI.Controls.Grid.IGrid)) as IGrid;
            consistencyCheckService.ClearInvalidNodes(m_ClientConfigurationId, (IInterfaceListHandler)(SelectedTreeNode as AbstractTreeViewNode));
            // The rebuild is skipped when the view exposes no IGrid.
            if (grid == null)
            {
                return;
            }
            grid.Body.Rebuild();
        }

        /// <summary>
        /// Bundles this panel's callbacks into a GuiUpdater for the copy-paste and drag-drop
        /// services, with an undo description derived from the selected tree node's type.
        /// InsertContent and WriteContent each appear twice; overload resolution picks the overload
        /// that matches each delegate parameter.
        /// </summary>
        private IGuiUpdater CreateGuiUpdater()
        {
            var description = new UndoDescriptions(ListNodeUtilities.EvaluateType(SelectedTreeNode));
            return new GuiUpdater(ShowFeedback, UpdatePanels, UpdateReaderWriterPanel, description.Description, InsertContent, InsertContent, WriteContent, WriteContent, RebuildGrid);
        }
    }
}
