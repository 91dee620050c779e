/*
 * Drives the interface view of a client interface editor by reacting to OPC UA service
 * notifications and UI event notifications, which are dispatched by type in
 * HandleServerNotifications and HandleNotification. The handlers rebuild the browsable grid of
 * server interface nodes, import an interface from a file or an online server, and disconnect.
 * They clear consistency-check warnings, rebuild the ReadWrite, TreeView and Interface grids, and
 * pass GridUpdate as a callback so the server interface service or online support can refill the
 * grid. GridUpdate registers one node set with the node database service under the client
 * configuration id, and EmptyGrid and Cleanup remove that registration again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Types.UaNodeSet;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Browsablegrid = Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller {
    /// <summary>
    /// A domain logic class for client interface editor which represents the interface view
    /// </summary>
    class ClientInterfaceEditorInterfaceViewDomainLogic : ClientInterfaceEditorDomainLogicCommon {

        #region Properties

        /// <summary>
        /// Bound to this configuration id in the constructor; it supplies the per-configuration
        /// IServerInterfaceService used by the import, refresh, read and undo/redo paths.
        /// </summary>
        private readonly IListNodeFactoryService m_ListNodeFactoryService;
        /// <summary>
        /// Hosting view that supplies the browsable grid, the button panel and the online support.
        /// </summary>
        private readonly IView m_View;
        /// <summary>
        /// Key under which the node set is registered and removed, and under which services and the
        /// core object are looked up.
        /// </summary>
        private readonly string m_ClientConfigurationId;
        /// <summary>
        /// Resolved through the view, so it is null whenever the view is null or does not offer the
        /// service; the handlers check it before use.
        /// </summary>
        private readonly Browsablegrid.IOpcUaOnlineSupport m_OnlineSupport;
        /// <summary>
        /// Used only to look up the core object whose name is placed into the connection and
        /// disconnection messages.
        /// </summary>
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        #endregion

        #region Public
        /// <summary>
        /// Constructor. Initializes the <see cref="IListNodeFactoryService">list node factory</see>, the <see cref="IView">view</see>, the <see cref="Browsablegrid.IOpcUaOnlineSupport">online support</see> and the <see cref="IObjectFrameNavigationService">object frame navigation service</see>
        /// </summary>
        /// <param name="clientConfigurationId">the client configuration Id</param>
        /// <param name="serviceProvider">the service provider for getting the application services</param>
        public ClientInterfaceEditorInterfaceViewDomainLogic(string clientConfigurationId, IServiceProvider serviceProvider) : base(serviceProvider) {
            m_ClientConfigurationId = clientConfigurationId;
            // Each lookup uses the null-conditional operator, so a missing factory or view leaves
            // the dependent fields null instead of throwing during construction.
            var serviceFactory = serviceProvider.GetService(typeof(IServiceFactory)) as IServiceFactory;
            m_ListNodeFactoryService = serviceFactory?.GetService<IListNodeFactoryService>();
            // Binds the factory to this configuration before any GetService call on it.
            m_ListNodeFactoryService?.SetConfigurationId(m_ClientConfigurationId);
            m_View = serviceProvider.GetService(typeof(IView)) as IView;
            m_OnlineSupport = m_View?.GetService(typeof(Browsablegrid.IOpcUaOnlineSupport)) as Browsablegrid.IOpcUaOnlineSupport;
            m_ObjectFrameNavigationService = serviceFactory?.GetService<IObjectFrameNavigationService>();
        }

        /// <summary>
        /// Handle OPC UA notifications (external, from service)
        /// </summary>
        /// <param name="notification">instance of notification which is parsed for relevant content</param>
        public override void HandleServerNotifications(IOpcUaNotification notification) {
            // The checks are separate ifs, but each notification has one type, so at most one
            // branch runs. InterfaceChanged only rebuilds the server interface grid, while
            // OnRebuildNodes also rebuilds the body of the Interface grid.
            if (notification.NotificationType == OpcUaNotificationType.InterfaceChanged) {
                RefreshServerInterface();
            }
            if (notification.NotificationType == OpcUaNotificationType.OnRebuildNodes) {
                RefreshServerInterface();
                RefreshInterfaceGrid();
            }
            if (notification.NotificationType == OpcUaNotificationType.OnUndoRedo) {
                // The as casts yield null when the notification does not implement the expected
                // subtype; both handlers tolerate that, and the undo/redo handler still undoes the
                // button panel.
                HandleUndoRedoNotification(notification as IOpcUaUndoRedoNotification);
            }
            if (notification.NotificationType == OpcUaNotificationType.OnServerInterfaceHasBeenImported) {
                HandleServerInterfaceHasBeenImported(notification as IOpcUaServerInterfaceImportedNotification);
            }
        }

        /// <summary>
        /// Handle notifications (on UI thread)
        /// </summary>
        /// <param name="eventNotification">event notification</param>
        public override void HandleNotification(IEventNotification eventNotification) {
            // Each handler receives the notification cast with as, so it gets null on a type
            // mismatch; the interface id and selection handlers then leave their previous values
            // unchanged.
            if (eventNotification.NotificationType == NotificationType.BusinesslogicInitialize) {
                ReadInterfacelist(eventNotification as IInitializeNotification);
            }
            if (eventNotification.NotificationType == NotificationType.UpdateInterfaceId) {
                UpdateInterfaceId(eventNotification as IInterfaceIdUpdateNotification);
            }
            if (eventNotification.NotificationType == NotificationType.UpdateSelectedNode) {
                UpdateSelectedTreeNode(eventNotification as IUpdateNodeSelectionNotification);
            }
            if (eventNotification.NotificationType == NotificationType.ImportServerInterface) {
                HandleImportServerInterfaceNotification(eventNotification as ICommonEventNotification);
            }
            if (eventNotification.NotificationType == NotificationType.ImportOnlineServerInterface) {
                HandleImportOnlineServerInterfaceNotification(eventNotification as ICommonEventNotification);
            }
            if (eventNotification.NotificationType == NotificationType.DisconnectFromOpcServer) {
                HandleDisconnectFromOpcServerNotification(eventNotification as ICommonEventNotification);
            }
            if (eventNotification.NotificationType == NotificationType.ClearServerInterfaceGrid) {
                HandleClearServerInterfaceNotification(eventNotification as ICommonEventNotification);
            }
            // The base handler runs after the specific handlers for every notification type, so it
            // sees the InterfaceId and SelectedTreeNode values set above.
            base.HandleNotification(eventNotification);
        }

        /// <summary>
        /// Is called when OPC UA element is deleted from server interface tree
        /// </summary>
        public override void Cleanup() {
            // Order: base cleanup first, then the node set registration is removed, then an open
            // online connection is closed.
            base.Cleanup();
            CleanupNodeSetRegistration();
            if (m_OnlineSupport != null && m_OnlineSupport.IsOnline) {
                m_OnlineSupport.Disconnect();
                var coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(m_ClientConfigurationId);
                // If the configuration's core object cannot be found, the connection is still
                // closed but no message is logged; a null last used URI is shown as an empty
                // string.
                if (coreObject == null) return;
                m_FeedbackDisplayer?.LogMessage("Online_ConnectionDisconnected", new MessageCellParameters(null, new object[] { m_OnlineSupport.LastUsedUri ?? string.Empty, coreObject.GetName() }), s_MessageDisplayStrategy);
            }
        }

        /// <summary>
        /// Removes the node set that AddDatabase registered under this configuration id; does
        /// nothing when the node database service cannot be resolved.
        /// </summary>
        private void CleanupNodeSetRegistration() {
            var nodeDatabaseService = m_ServiceFactory?.GetService<INodeDatabaseService>();
            if (nodeDatabaseService == null) return;
            nodeDatabaseService.Remove(m_ClientConfigurationId);
        }
        #endregion

        /// <summary>
        /// Rows are cleared only when the grid is an OpcUaCommonGrid, but the node set registration
        /// is removed in every case.
        /// </summary>
        private void EmptyGrid() {
            var grid = GetBrowsableGrid() as OpcUaCommonGrid;
            grid?.Clear();
            CleanupNodeSetRegistration();
        }

        #region Handler methods

        /// <summary>
        /// Service notifications arrive from outside the UI thread, so the rebuild is marshalled
        /// with Invoke when required and run directly otherwise. The service's culture info is set
        /// before RebuildGrid builds the rows.
        /// </summary>
        private void RefreshServerInterface() {
            Action refreshActionInUiThread = delegate {
                var serverInterfaceService = m_ListNodeFactoryService.GetService<IServerInterfaceService>(m_ClientConfigurationId);
                serverInterfaceService.SetCultureInfo();
                RebuildGrid();
            };
            if (InvokeRequired()) Invoke(refreshActionInUiThread);
            else refreshActionInUiThread();
        }

        #region Event handler methods

        /// <summary>
        /// Stores the selected tree object from the notification; a null notification leaves the
        /// current selection unchanged.
        /// </summary>
        private void UpdateSelectedTreeNode(IUpdateNodeSelectionNotification selectionNotification) {
            if (selectionNotification == null) return;
            SelectedTreeNode = selectionNotification.GetSelectedObject;
        }

        #endregion

        #region Grid update

        #region Update interface Id

        private void UpdateInterfaceId(IInterfaceIdUpdateNotification interfaceIdUpdate) {
            if (interfaceIdUpdate == null) return;
            InterfaceId = interfaceIdUpdate.GetInterfaceId;
        }

        #endregion

        /// <summary>
        /// Builds one data node through the supplied factory delegate and appends it as a new row
        /// at index Count, the end of the grid. The grid becomes the row's parent browsable, so
        /// rows appear in the order of the input list.
        /// </summary>
        private void CreateOpcUaStructure(UaNodeSet uaModel, UaInstance uaNode, Func<UaNodeSet, UaInstance, UaDataNode> createNewNode) {
            if (uaModel == null) return;
            if (uaNode == null) return;
            Action addNewGridNode = delegate {
                var browsableGrid = GetBrowsableGrid();
                var dataNode = createNewNode?.Invoke(uaModel, uaNode);
                browsableGrid.Insert(browsableGrid.Count, new OpcUaCommonGridRow(dataNode, browsableGrid as IBrowsable, new ClientClipboardRenderer()));
            };
            addNewGridNode();
        }

        /// <summary>
        /// Undoes on the view's button panel when the view provides one.
        /// </summary>
        private void UndoButtonPanel() {
            var buttonPanel = m_View?.GetService(typeof(IButtonPanel)) as IButtonPanel;
            buttonPanel?.Undo();
        }

        /// <summary>
        /// Handles the grid update delegate
        /// </summary>
        /// <param name="uaDataNodeList">the data node list</param>
        /// <param name="clearClientInterfaceHandler">the delegate for clearing the client interface, must be called in the god handlers</param>
        /// <param name="createOpcStructure">the delegate for creating the grid data</param>
        private void GridUpdate(IEnumerable<UaDataNode> uaDataNodeList, Action clearClientInterfaceHandler, Func<UaNodeSet, UaInstance, UaDataNode> createOpcStructure) {

            // Order matters: the service's clear handler runs first, then the grid is emptied. The
            // list is only checked afterwards, so a null list leaves an empty grid.
            var browsableGrid = GetBrowsableGrid();
            if (browsableGrid == null) return;
            if (clearClientInterfaceHandler != null) clearClientInterfaceHandler();
            browsableGrid.Clear();
            // Only the node set of the first node that has one is registered. Example: for nodes A
            // (no node set), B and C, A is skipped, B's node set is added, and B and C both become
            // rows built with their own node sets.
            bool databaseAdded = false;
            if (uaDataNodeList == null) return;
            foreach (var instance in uaDataNodeList) {
                var uaModel = instance?.UaNodeSet as UaNodeSet;
                if (uaModel != null) {
                    if (!databaseAdded) {
                        AddDatabase(uaModel);
                        databaseAdded = true;
                    }
                    var uaNode = instance.UaInstance as UaInstance;
                    if (uaNode != null) CreateOpcUaStructure(uaModel, uaNode, createOpcStructure);
                }
            }
        }
        /// <summary>
        /// Registers the node set under this configuration id; does nothing when the node database
        /// service is unavailable.
        /// </summary>
        private void AddDatabase(UaNodeSet nodeDb) {
            var addNodeSetService = m_ServiceFactory?.GetService<INodeDatabaseService>();
            if (addNodeSetService == null) return;
            addNodeSetService.Add(m_ClientConfigurationId, nodeDb);
        }

        #endregion


        #region EventHandlers

        #region ImportServerInterface

        /// <summary>
        /// Data carries the file name and Data2 an optional cancel handle; an empty or missing name
        /// ends the handler before any warning or grid is touched.
        /// </summary>
        private void HandleImportServerInterfaceNotification(ICommonEventNotification eventNotification) {
            var eventData = eventNotification as EventNotification;
            var fileName = eventData?.Data as string;
            if (string.IsNullOrEmpty(fileName)) return;
            var cancelJob = eventData?.Data2 as ICancelable;
            var serverInterfaceService = m_ListNodeFactoryService.GetService<IServerInterfaceService>(m_ClientConfigurationId);

            // Warnings are cleared and the center and tree view grids rebuilt before the import,
            // which then refills the interface grid through GridUpdate.
            RemoveConsistencyCheckWarnings();
            RefreshCenterGrid();
            RefreshTreeViewGrid();

            var errorInfo = serverInterfaceService.ImportInterface(fileName, GridUpdate, cancelJob);
            // A non-null error result marks the notification with HasErrors; no message is shown
            // here.
            if (errorInfo != null) eventNotification.HasErrors = true;
        }

        #endregion

        #region ImportOnlineServerInterface

        /// <summary>
        /// Data is expected to hold the endpoint description; when it does not, null is still
        /// passed to ImportOnlineInterface.
        /// </summary>
        private void HandleImportOnlineServerInterfaceNotification(ICommonEventNotification eventNotification) {

            var eventData = eventNotification as EventNotification;
            RemoveConsistencyCheckWarnings();
            RefreshCenterGrid();
            RefreshTreeViewGrid();

            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(m_ClientConfigurationId);
            var serverInfo = eventData?.Data as IEndpointDescription;
            m_OnlineSupport?.ImportOnlineInterface(serverInfo, GridUpdate, m_ClientConfigurationId);
            // The success message is logged only if the online support reports a connection after
            // the import; the endpoint URL falls back to the last used URI.
            if (m_OnlineSupport != null && m_OnlineSupport.IsOnline) {
                m_FeedbackDisplayer.LogMessage("Online_ConnectionSuccessful", new MessageCellParameters(null, new object[] { serverInfo?.EndpointUrl ?? m_OnlineSupport.LastUsedUri, coreObject.GetName() }), s_MessageDisplayStrategy);
            }
        }

        #endregion

        #region ClearServerInterface

        /// <summary>
        /// Empties the grid and drops the node set registration.
        /// </summary>
        private void HandleClearServerInterfaceNotification(ICommonEventNotification eventNotification) {
            EmptyGrid();
        }

        #endregion

        #region DisconnectFromOpcServer

        /// <summary>
        /// Order: disconnect, empty the grid and its registration, switch the button panel to
        /// offline, clear warnings, then rebuild the center and tree view grids.
        /// </summary>
        private void HandleDisconnectFromOpcServerNotification(ICommonEventNotification eventNotification) {
            m_OnlineSupport?.Disconnect();
            EmptyGrid();

            var buttonProvider = m_View?.GetService<IButtonPanel>();
            buttonProvider?.SetOnlineStatus(false);

            RemoveConsistencyCheckWarnings();
            RefreshCenterGrid();
            RefreshTreeViewGrid();

            var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(m_ClientConfigurationId);
            // A URI string in Data takes precedence over the online support's last used URI in the
            // message, which is logged only once the support reports being offline.
            var lastUsedUri = (eventNotification as EventNotification)?.Data as string;
            if (m_OnlineSupport != null && !m_OnlineSupport.IsOnline) {
                m_FeedbackDisplayer.LogMessage("Online_ConnectionDisconnected", new MessageCellParameters(null, new object[] { lastUsedUri ?? m_OnlineSupport.LastUsedUri, coreObject.GetName() }), s_MessageDisplayStrategy);
            }
        }

        #endregion

        /// <summary>
        /// Stores the interface handler in the notification's Data for the sender.
        /// </summary>
        private void ReadInterfacelist(IInitializeNotification notification) {
            object initialContents;
            var interfaceHandler = m_ListNodeFactoryService.GetService<IServerInterfaceService>(m_ClientConfigurationId).ReadInterfacelist(out initialContents);
            notification.Data = interfaceHandler;
            // A null handler yields an empty list, so nothing is registered. Otherwise the loop
            // stops at the first UaDataNode root and registers its node set.
            foreach (var rootNode in interfaceHandler?.GetListNodes() ?? new List<object>()) {
                var dataNode = rootNode as UaDataNode;
                if (dataNode != null) {
                    AddDatabase(dataNode.UaNodeSet as UaNodeSet);
                    break;
                }
            }
        }

        #endregion

        #endregion

        #region DataLoader stuff

        /// <summary>
        /// Returns null when the view is missing or does not offer a browsable grid.
        /// </summary>
        private IBrowsableGrid GetBrowsableGrid() {
            return m_View?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
        }

        /// <summary>
        /// Passes the import result and file name on to the message display; a null notification is
        /// ignored.
        /// </summary>
        private void HandleServerInterfaceHasBeenImported(IOpcUaServerInterfaceImportedNotification notification) {
            if (notification == null) return;
            var errorInfo = notification.ErrorInfo as ErrorInformation;
            var fileName = notification.FileName;
            ShowServerImportInterfaceMessage(errorInfo, fileName);
        }

        /// <summary>
        /// The button panel undo runs before the service check, so it happens even when no server
        /// interface service is available.
        /// </summary>
        private void HandleUndoRedoNotification(IOpcUaUndoRedoNotification notification) {
            var serverInterfaceService = m_ListNodeFactoryService?.GetService<IServerInterfaceService>(m_ClientConfigurationId);
            UndoButtonPanel();
            if (serverInterfaceService == null) return;
            var ids = notification?.ConfigurationIds;
            // The service receives EmptyGrid as its clear callback and GridUpdate as its refill
            // callback.
            serverInterfaceService.UndoRedo(ids, EmptyGrid, GridUpdate);
        }

        /// <summary>
        /// Walks the tree view from its first root through two levels of related objects, keeping
        /// only OpcTreeNode items. For read, write and method list nodes it clears the invalid-node
        /// marks for this configuration.
        /// </summary>
        private void RemoveConsistencyCheckWarnings() {
            var view = GetView(@"TreeView");
            var consistencyCheckService = view.GetService<IClientConsistencyCheckService>();
            var rootNodes = view.GetService(typeof(IBrowsableCollection)) as IBrowsableCollection;
            if (rootNodes == null) return;
            var nodes = rootNodes[0]?.GetRelatedObjects();
            if (nodes == null) return;
            foreach (IBrowsable node in nodes) {
                var dependentNodes = node.GetRelatedObjects();
                var opcTreeNodes = dependentNodes?.OfType<OpcTreeNode>();
                if (opcTreeNodes == null) continue;
                foreach (var opcTreeNode in opcTreeNodes) {
                    if (opcTreeNode.DataNode is ReadList || opcTreeNode.DataNode is WriteList || opcTreeNode.DataNode is MethodList) {
                        var child = (AbstractTreeViewNode)opcTreeNode.DataNode;
                        consistencyCheckService.ClearInvalidNodes(m_ClientConfigurationId, (IInterfaceListHandler)child);
                    }
                }
            }
        }

        /// <summary>
        /// An error is always logged, but a message box appears only for error types other than
        /// FileNotFound. Success is logged with the file name, or an empty string when it is null.
        /// </summary>
        private void ShowServerImportInterfaceMessage(ErrorInformation errorInfo, string fileName) {
            if (errorInfo != null) {
                if (errorInfo.Type != ErrorInformation.ErrorType.FileNotFound) {
                    DisplayError.ShowMessageBox(m_FeedbackDisplayer, errorInfo, fileName, s_ImportTitle);
                }
                DisplayError.LogError(m_FeedbackDisplayer, errorInfo, fileName);
            } else {
                m_FeedbackDisplayer.LogMessage(s_InterfaceImportedSuccessfull, new MessageCellParameters(null, new object[] { fileName ?? string.Empty }), s_MessageDisplayStrategy);
            }
        }

        #endregion

        #region Refresh Grid

        /// <summary>
        /// Rebuilds the body of the grid in the Interface view; skipped when that view has no grid.
        /// </summary>
        private void RefreshInterfaceGrid() {
            var grid = GetInterfaceGrid();
            if (grid == null) return;
            grid.Body.Rebuild();
        }

        private void RefreshCenterGrid() {
            var grid = GetCenterGrid();
            if (grid == null) return;
            grid.Body.Rebuild();
        }

        private void RefreshTreeViewGrid() {
            var grid = GetTreeViewGrid();
            if (grid == null) return;
            grid.Body.Rebuild();
        }

        /// <summary>
        /// Views are looked up by name through GetView; these three helpers differ only in the
        /// name: Interface, ReadWrite and TreeView.
        /// </summary>
        private IGrid GetInterfaceGrid() {
            var view = GetView(@"Interface");
            return view?.GetService(typeof(IGrid)) as IGrid;
        }

        private IGrid GetCenterGrid() {
            var view = GetView(@"ReadWrite");
            return view?.GetService(typeof(IGrid)) as IGrid;
        }

        private IGrid GetTreeViewGrid() {
            var view = GetView(@"TreeView");
            return view?.GetService(typeof(IGrid)) as IGrid;
        }

        #endregion

        #region Resource keys

        /// <summary>
        /// Resource keys for the import dialog title and the import success message.
        /// </summary>
        private const string s_ImportTitle = @"ServerInterface_Import_Title";
        private const string s_InterfaceImportedSuccessfull = @"General_ServerInterface_ImportedSuccessfully";

        #endregion

        #region Message display

        /// <summary>
        /// Passed to each LogMessage call in this class; the DisplayError calls do not use it.
        /// </summary>
        private const DisplayStrategy s_MessageDisplayStrategy = (DisplayStrategy)7;

        #endregion
    }

}
