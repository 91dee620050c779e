/*
 * Drives a grid editor for one configuration object and connects its view to the OPC UA service
 * layer. Setup must happen in order: PostAttach loads the OPC UA service and the expanded-node
 * cache, SetPayload stores and registers the configuration id, and SetView then subscribes for
 * notifications and binds the list node factory to that id; a null view ends the subscription. The
 * explicit interface members forward to private methods that hand rows and nodes to node services.
 * Those services report back through GridUpdate, or through a GuiUpdater built from this class's
 * callbacks, to fill or rebuild the grid. Notify routes service notifications to the undo/redo,
 * consistency-check and model-change handlers, and GetService answers the view's service requests
 * from the same shared state.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Handler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;
using Action = System.Action;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.View;
using IDragDropNodeService = Siemens.Welrator.OpcUa.BusinessLogic.Services.IDragDropNodeService;

#endregion

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller
{
	/// <summary>
	/// Acts both as the domain logic the view calls and as a service provider that the view and
	/// helpers query; the explicit interface members forward to private methods.
	/// </summary>
	internal class SimaticInterfaceEditorDomainLogic : DlcBase, IViewDomainLogic, ISubscriber, IWelratorInterfaceEditorDomainLogic, IWelratorElementViewerDomainLogic, IServiceProvider
	{
		/// <summary>
		/// Set by SetPayload and used as the key for the subscription, every node service lookup
		/// and the handler search, so it must be set before SetView runs.
		/// </summary>
		private string m_ConfigurationObjectId;
		/// <summary>
		/// Loaded in PostAttach; SetView, SetPayload and the InsertNodes overloads dereference it
		/// without a null check, so they depend on PostAttach having found the service.
		/// </summary>
		private IOpcUaService m_OpcUaService;
		/// <summary>
		/// Set by SetView; grid, selection and feedback access all resolve through it and yield
		/// nothing while it is null.
		/// </summary>
		private IView m_View;

		/// <summary>
		/// Result of the subscription made in SetView, kept only if it is a server configuration
		/// handler; it is passed to every handler factory created here.
		/// </summary>
		private IServerConfigurationDataHandler m_ConfigurationHandler;
		/// <summary>
		/// Bound to the configuration id in SetView; NodeService uses it without a null check, so
		/// row deletion and drag-and-drop need SetView to have run.
		/// </summary>
		private IListNodeFactoryService m_ListNodeFactoryService;
		/// <summary>
		/// Created lazily by GetService on the first request for either consistency-check interface
		/// and then shared by both; while it is null, consistency notifications only expand the
		/// rows.
		/// </summary>
		private ISimaticConsistencyCheckService m_ConsistencyCheckService;
		private IConfigurationObject m_ConfigurationObject;
		/// <summary>
		/// Ids of grid nodes marked as expanded; created in PostAttach, so the expand-state members
		/// fail before attach.
		/// </summary>
		private CacheForExpandedNodes m_CacheForExpandedNodes;

		public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller.SimaticInterfaceEditorDomainLogic";

		/// <summary>
		/// Property name used both on data nodes and on grid row adapters for the local data value.
		/// </summary>
		private const string s_LocalData = "LocalData";
		/// <summary>
		/// Attribute whose change on the configuration object is treated as a top-level rename.
		/// </summary>
		private const string s_AttributeName = "Name";
		/// <summary>
		/// Resource key for the undo text of a multi-row delete.
		/// </summary>
		private const string s_UndoTextDeleteRows = "Undo_rows_Delete";

		/// <summary>
		/// A null view detaches: the subscription for the current configuration id is removed, and
		/// the stored view is left as it was.
		/// </summary>
		void IViewDomainLogic.SetView(IView view)
		{
			if (view == null)
			{
				UnregisterAllEvents();
				return;
			}

			m_View = view;

			// subscribe to the sub domain logic
			(m_View as IServerDomainLogicSubscription)?.Subscribe(this);

			// The steps below use m_ConfigurationObjectId, so SetPayload must have run first;
			// otherwise the subscription, the configuration object and the node services all
			// receive a null id.
			var serviceFactory = m_OpcUaService.ServiceFactory;
			// Passes this instance as the subscriber for the configuration id; the returned
			// handler is kept only if it is a server configuration handler.
			m_ConfigurationHandler = m_OpcUaService.Subscribe(this, m_ConfigurationObjectId) as IServerConfigurationDataHandler;
			m_ConfigurationObject = new ConfigurationObject(m_ConfigurationObjectId, serviceFactory);
			m_ListNodeFactoryService = serviceFactory?.GetService<IListNodeFactoryService>();
			m_ListNodeFactoryService?.SetConfigurationId(m_ConfigurationObjectId);
		}

		/// <summary>
		/// Payloads other than a string-keyed object dictionary are ignored. A dictionary without
		/// the ConfigurationObjectId key makes the indexer throw KeyNotFoundException, and a value
		/// that is null or not a string throws ArgumentNullException.
		/// </summary>
		void IViewDomainLogic.SetPayload(object payload)
		{
			if (!(payload is Dictionary<string, object> dictionary))
			{
				return;
			}
			var configurationObjectId = dictionary["ConfigurationObjectId"] as string;
			if (configurationObjectId == null)
			{
				throw new ArgumentNullException("configurationCoreObjectId");
			}

			m_ConfigurationObjectId = configurationObjectId;
			// Registration happens only after the id has been accepted, and it needs the service
			// factory loaded in PostAttach.
			ServerInterfaceRegistrationService.Register(configurationObjectId, m_OpcUaService.ServiceFactory);
		}

		#region IWelratorInterfaceEditorDomainLogic

		string IWelratorInterfaceEditorDomainLogic.ConfigurationObjectId => m_ConfigurationObjectId;

		/// <summary>
		/// The handler argument is ignored; the grid is cleared and then rebuilt by the view.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.UndoRedo(IInterfaceListHandler handler)
		{
			UndoRedoImpl();
		}

		bool IWelratorInterfaceEditorDomainLogic.CanDeleteRow(OpcUaSimaticGridRow row)
		{
			return CanDeleteRowImpl(row);
		}

		/// <summary>
		/// A single-row delete runs outside a transaction, unlike DeleteRows; the grid body is
		/// rebuilt after the delete.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.DeleteRow(OpcUaSimaticGridRow row)
		{
			DeleteRowImpl(row);
			RebuildGrid();
		}

		/// <summary>
		/// All deletes run inside one transaction on the configuration object, with
		/// TargetUndoBehavior.ParentOnly, the object's parent as the only parent entry, the
		/// UndoRedoText label, and input validation switched off through the
		/// RequiresInputValidation flag.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.DeleteRows(List<OpcUaSimaticGridRow> rows)
		{
			void Action()
			{
				foreach (var row in rows)
				{
					DeleteRowImpl(row);
				}
			}

			var parents = new List<ICoreObject> { ConfigurationObject?.GetParent()};
			var noInputValidation = new NameObjectCollection {{"RequiresInputValidation", "false"}};
			// If the configuration object cannot be looked up, nothing is deleted, but the grid is
			// still rebuilt.
			ConfigurationObject?.InTransaction(Action, TargetUndoBehavior.ParentOnly, null, noInputValidation, UndoRedoText, parents);
			RebuildGrid();
		}

		/// <summary>
		/// Writes one local data value into every grid row of the command, then stores the
		/// interface list that owns those rows; a command without objects does nothing.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData([NotNull] ICommand command, [NotNull] string localData)
		{
			if (command.CommandObjects == null)
			{
				return;
			}
			if (command.CommandObjects.Count == 0)
			{
				return;
			}
			// IsCompanionSpecification defaults to true; when the argument is present and
			// non-empty, it counts as true only if it equals true.ToString(), which is "True",
			// compared ordinally. Example: a lower-case "true" yields false, so the
			// SimaticNodeList handler is the one stored.
			var isCompanionSpec = true;
			var isCompanionString = (command.Arguments?["IsCompanionSpecification"] as string);

			if (!string.IsNullOrEmpty(isCompanionString))
			{
				isCompanionSpec = (isCompanionString == true.ToString());
			}

			// Command objects that are not grid rows are skipped. Each row receives the value
			// twice: on its data node, if it has one, and on its property adapter.
			var rowsList = command.CommandObjects.OfType<OpcUaSimaticGridRow>();
			var mappingService = new LocalDataMappingService(m_ConfigurationObjectId, m_OpcUaService);

			foreach (var row in rowsList)
			{
				row.DataNode?.SetPropertyValue(s_LocalData, localData);
				row.GetPropertyAdapter(s_LocalData).PropertyValue = localData;
			}
			// The handler type name decides which list is stored; if no handler belongs to this
			// configuration id, nothing is persisted, although the rows already hold the new
			// value.
			var handler = FindInterfaceHandler(isCompanionSpec ? "Interface" : "SimaticNodeList");

			if (handler != null)
			{
				var service = m_OpcUaService?.ServiceFactory?.GetService<IServerInterfaceListNodeService>();
			
				if (isCompanionSpec)
				{
					service?.TryStoreInterfaceExtensions(handler);
				}
				else
				{
					service?.TryStoreInterfaceListHandler(handler, Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes.Types.SimaticNodeList);
				}
			}
		}

		/// <summary>
		/// Builds a fresh handler factory, asks it for all handlers of the given type, and returns
		/// the first one whose core object id equals this editor's configuration id; returns null
		/// when none match or no list comes back.
		/// </summary>
		[CanBeNull]
		private IInterfaceListHandler FindInterfaceHandler([NotNull] string handlerType)
		{
			IServerInterfaceListHandlerFactory factory = new ServerInterfaceListHandlerFactory(m_ConfigurationHandler, m_OpcUaService);
			var handlers = factory?.GetServerInterfaceListHandlers(handlerType);
			if (handlers == null)
			{
				return null;
			}
			foreach (var handler in handlers)
			{
				if (handler.CoreObjectId == m_ConfigurationObjectId)
				{
					return handler;
				}
			}
			return null;
		}

		RecoverableException IWelratorInterfaceEditorDomainLogic.ImportServerInterface(string fileName, ICancelable cancelable)
		{
			return ImportServerInterface(fileName, cancelable);
		}

		void IWelratorInterfaceEditorDomainLogic.ReadServerInterface()
		{
			TryReadServerInterface();
		}

		/// <summary>
		/// Expand state lives only in this instance's cache; ClearGrid and GridUpdate do not touch
		/// it.
		/// </summary>
		bool IWelratorInterfaceEditorDomainLogic.IsNodeExpanded(string nodeId)
		{
			return m_CacheForExpandedNodes.Contains(nodeId);
		}

		void IWelratorInterfaceEditorDomainLogic.AddNodeToCashe(string nodeId)
		{
			m_CacheForExpandedNodes.Add(nodeId);
		}

		void IWelratorInterfaceEditorDomainLogic.RemoveNodeFromCashe(string nodeId)
		{
			m_CacheForExpandedNodes.Remove(nodeId);
		}

		void IWelratorInterfaceEditorDomainLogic.RefreshWelratorInterface()
		{
			TryRefreshSimaticInterface();
		}

		/// <summary>
		/// The four DragDrop overloads choose a handler by their argument types; the two overloads
		/// that take a target data node do not forward startIndex.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.DragDrop(List<ListDataNode> nodes, int startIndex)
		{
			OnHandleDragDrop(nodes, startIndex);
		}

		void IWelratorInterfaceEditorDomainLogic.DragDrop(List<UaDataSimaticNode> nodes, IBrowsable dropTarget, int startIndex)
		{
			OnHandleDragDrop(nodes, dropTarget, startIndex);
		}

		void IWelratorInterfaceEditorDomainLogic.DragDrop(IDataNode dragDropTarget, List<UaDataSimaticNode> nodes, int startIndex)
		{
			OnHandleDragDrop(dragDropTarget, nodes);
		}

		void IWelratorInterfaceEditorDomainLogic.DragDrop(IDataNode dragDropTarget, List<ListDataNode> nodes, int startIndex)
		{
			OnHandleDragDrop(dragDropTarget, nodes);
		}

		/// <summary>
		/// Dispatches on the runtime type of the drop target; a target that is neither a Simatic
		/// node nor an argument node is ignored.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData(IDataNode dragDropTarget, List<UaDataSimaticNode> nodes)
		{
			if (dragDropTarget is UaDataSimaticNode)
			{
				OnHandleReplaceLocalData(nodes, dragDropTarget as UaDataSimaticNode);
				return;
			}

			if (dragDropTarget is UaDataArgumentNode)
			{
				OnHandleReplaceLocalData(nodes, dragDropTarget as UaDataArgumentNode);
			}
		}

		/// <summary>
		/// Any target that is not a ListDataNode is passed on as null.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData(IDataNode dragDropTarget, List<ListDataNode> nodes)
		{
			OnHandleReplaceLocalData(nodes, dragDropTarget as ListDataNode);
		}
		
		/// <summary>
		/// Uses the same dispatch as the overload without an index, and forwards the insert
		/// position.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData(IDataNode dragDropTarget, List<UaDataSimaticNode> nodes, int startIndex)
		{
			if (dragDropTarget is UaDataSimaticNode)
			{
				OnHandleReplaceLocalData(nodes, dragDropTarget as UaDataSimaticNode, startIndex);
				return;
			}

			if (dragDropTarget is UaDataArgumentNode)
			{
				OnHandleReplaceLocalData(nodes, dragDropTarget as UaDataArgumentNode, startIndex);
			}
		}

		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData(IDataNode dragDropTarget, List<ListDataNode> nodes, int startIndex)
		{
			OnHandleReplaceLocalData(nodes, dragDropTarget as ListDataNode, startIndex);
		}

		/// <summary>
		/// Server-node targets go through the subtype check in the matching
		/// OnHandleReplaceLocalData overload.
		/// </summary>
		void IWelratorInterfaceEditorDomainLogic.ReplaceLocalData(UaDataServerNode dragDropTarget, List<UaDataSimaticNode> uaDataSimaticNode)
		{
			OnHandleReplaceLocalData(dragDropTarget, uaDataSimaticNode);
		}

		#endregion

		#region IWelratorElementViewerDomainLogic

		string IWelratorElementViewerDomainLogic.ConfigurationObjectId => m_ConfigurationObjectId;

		/// <summary>
		/// Each lookup fetches the parser service again and returns null when the service factory
		/// or the parser is unavailable.
		/// </summary>
		object IWelratorElementViewerDomainLogic.FindDataBlocks()
		{
			return StructureItemParser?.FindDataBlocks(m_ConfigurationObjectId);
		}

		object IWelratorElementViewerDomainLogic.FindTagTables()
		{
			return StructureItemParser?.FindTagTables(m_ConfigurationObjectId);
		}

		object IWelratorElementViewerDomainLogic.FindTechnologyObjects()
		{
			return StructureItemParser?.FindTechnologieObjects(m_ConfigurationObjectId);
		}

		IBrowsable IWelratorElementViewerDomainLogic.FindProgramBlockFolder()
		{
			return StructureItemParser?.FindProgramBlockFolder(m_ConfigurationObjectId);
		}

		IBrowsable IWelratorElementViewerDomainLogic.FindTagTablesFolder()
		{
			return StructureItemParser?.FindTagTablesFolder(m_ConfigurationObjectId);
		}

		IBrowsable IWelratorElementViewerDomainLogic.FindTechnologyObjectsFolder()
		{
			return StructureItemParser?.FindTechnologieObjectsFolder(m_ConfigurationObjectId);
		}

		IBrowsable IWelratorElementViewerDomainLogic.FindSoftwareUnitsFolder()
		{
			return StructureItemParser?.FindSoftwareUnitsFolder(m_ConfigurationObjectId);
		}

		/// <summary>
		/// Finds the folders and elements of the controller that holds the configuration object.
		/// </summary>
		[CanBeNull]
		private IStructureItemParserService StructureItemParser => m_OpcUaService?.ServiceFactory?.GetService<IStructureItemParserService>();

		#endregion

		/// <summary>
		/// Loads the service DLC by its id and asks it for IOpcUaService. If the DLC is not a
		/// service provider or lacks the service, m_OpcUaService stays null. The cache is created
		/// before base.PostAttach, so it exists once attach completes.
		/// </summary>
		protected override void PostAttach()
		{
			var opcUaServiceDlcObject = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
			m_OpcUaService = (opcUaServiceDlcObject as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			m_CacheForExpandedNodes = new CacheForExpandedNodes();
			base.PostAttach();
		}

		protected override void PreDetach()
		{
			base.PreDetach();
		}

		/// <summary>
		/// Checks run in order and the first match wins: view, working context, OPC UA service,
		/// service factory, the configuration id for typeof(string), the configuration object, a
		/// new handler factory on each call, then the shared consistency-check service. Any other
		/// type is passed to the service factory when that factory is itself a service provider;
		/// otherwise the result is null.
		/// </summary>
		object IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IView))
			{
				return m_View;
			}

			if (serviceType == typeof(IWorkingContext))
			{
				return WorkingContext;
			}

			if (serviceType == typeof(IOpcUaService))
			{
				return m_OpcUaService;
			}

			var factory = m_OpcUaService?.ServiceFactory;
			if (serviceType == typeof(IServiceFactory))
			{
				return factory;
			}

			if (serviceType == typeof(string))
			{
				return m_ConfigurationObjectId;
			}

			if (serviceType == typeof(IConfigurationObject))
			{
				return m_ConfigurationObject;
			}

			if (serviceType == typeof(IServerInterfaceListHandlerFactory))
			{
				return new ServerInterfaceListHandlerFactory(m_ConfigurationHandler, m_OpcUaService);
			}

			// Both consistency-check interfaces return the same lazily created instance, so
			// OnSimaticConsistencyCheck notifies the object the view obtained.
			if (serviceType == typeof(ISimaticConsistencyCheckService))
			{
				return m_ConsistencyCheckService ?? (m_ConsistencyCheckService = new WelratorConsistencyCheckService(m_ConfigurationObjectId, m_OpcUaService));
			}

			if (serviceType == typeof(IServerConsistencyCheckService))
			{
				return m_ConsistencyCheckService ?? (m_ConsistencyCheckService = new WelratorConsistencyCheckService(m_ConfigurationObjectId, m_OpcUaService));
			}

			if (m_OpcUaService?.ServiceFactory is IServiceProvider provider)
			{
				var service = provider.GetService(serviceType);
				if (service != null)
				{
					return service;
				}
			}

			return null;
		}

		/// <summary>
		/// Handles the notifications of the OpcUa-Domain
		/// </summary>
		/// <param name="notification"></param>
		public void Notify(IOpcUaNotification notification)
		{
			// The four checks are independent ifs, and each casts with as; a notification whose
			// runtime class does not match its type code reaches its handler as null.
			if (notification.NotificationType == OpcUaNotificationType.OnUndoRedoServerInterface)
			{
				UndoRedo(notification as UndoRedoServerInterfaceNotification);
			}
			if (notification.NotificationType == OpcUaNotificationType.OnSimaticConsistencyCheckNotification)
			{
				OnSimaticConsistencyCheck(notification as ISimaticConsistencyCheckNotification);
			}
			if (notification.NotificationType == OpcUaNotificationType.OnObjectModelChangedNotification)
			{
				OnObjectModelChange(notification as ObjectModelChangedNotification);
			}
			if (notification.NotificationType == OpcUaNotificationType.OnObjectModelChangeForServerInterface)
			{
				OnObjectModelChangeForServerInterface(notification as ObjectModelChangedNotification);
			}
		}

		#region controller functionality

		/// <summary>
		/// Clears the rows first so the view's RebuildGrid starts from an empty grid; the rebuild
		/// only happens when the view is an OpcUaWelratorEditorView.
		/// </summary>
		private void UndoRedoImpl()
		{
			ClearGrid();
			(m_View as OpcUaWelratorEditorView)?.RebuildGrid();
		}

		/// <summary>
		/// Both row operations go through NodeService, so they need SetView to have bound the list
		/// node factory.
		/// </summary>
		private bool CanDeleteRowImpl(OpcUaSimaticGridRow row)
		{
			return NodeService<ISimaticListNodeService>().CanDelete(row);
		}

		private void DeleteRowImpl(OpcUaSimaticGridRow row)
		{
			NodeService<ISimaticListNodeService>().Delete(row);
		}

		/// <summary>
		/// Reading passes GridUpdate as the callback through which the service can replace the grid
		/// content; a missing service leaves the grid unchanged.
		/// </summary>
		private void TryReadServerInterface()
		{
			var service = m_ListNodeFactoryService?.GetService<IServerListNodeService>(m_ConfigurationObjectId);

			if (service == null)
			{
				return;
			}

			service.ReadInterfaceList(GridUpdate);
		}

		/// <summary>
		/// An empty or null file name yields a plain RecoverableException without calling the
		/// service. A null error result counts as success and returns null, and this includes the
		/// case where no service is available. Otherwise the error's line number, position, reader
		/// name and additional info, plus the file name, fill the message arguments, with null text
		/// parts replaced by empty strings.
		/// </summary>
		private RecoverableException ImportServerInterface([CanBeNull] string fileName, ICancelable cancelable)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return new RecoverableException();
			}

			var service = m_ListNodeFactoryService?.GetService<IServerListNodeService>(m_ConfigurationObjectId);
			var errorInformaton = service?.ImportInterface(fileName, GridUpdate, cancelable, isOpennessCall: false);

			if (errorInformaton == null)
			{
				return null;
			}
			return new OpcUaBusinessLogicException(DisplayError.GetMessageId(errorInformaton), MultilingualTextFactory.CreateStringBased(errorInformaton?.LineNumber.ToString()), MultilingualTextFactory.CreateStringBased(errorInformaton?.LinePosition.ToString()), MultilingualTextFactory.CreateStringBased(errorInformaton?.ReaderName ?? string.Empty), MultilingualTextFactory.CreateStringBased(errorInformaton?.AdditionalInfo ?? string.Empty), MultilingualTextFactory.CreateStringBased(fileName ?? string.Empty));
		}

		#endregion

		#region OnNotification

		/// <summary>
		/// A fresh notification handler applies the change set to the grid, and the grid body is
		/// then rebuilt; a missing change set does nothing.
		/// </summary>
		private void OnObjectModelChange(ObjectModelChangedNotification notification)
		{
			var changeSet = notification?.ChangeSet;

			if (changeSet == null)
			{
				return;
			}

			var handler = GetHandlers();
			handler.OnModelChange(changeSet);

			RebuildGrid();
		}

		/// <summary>
		/// Acts only when the configuration object still resolves, the change set carries model
		/// changes, and that object's own attributes changed.
		/// </summary>
		private void OnObjectModelChangeForServerInterface(ObjectModelChangedNotification notification)
		{
			var service = m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
			var configurationObject = service?.LookupCoreObject(m_ConfigurationObjectId);

			if (configurationObject == null)
			{
				return;
			}

			if (!notification.ChangeSet.ContainsKey(NotificationSet.ModelChanges))
			{
				return;
			}

			var modelChanges = notification.ChangeSet[NotificationSet.ModelChanges] as IModelChanges;
			var attributes = modelChanges?.GetObjectChanges(configurationObject.Id);

			if (attributes == null || !attributes.IsAttributesChanged)
			{
				return;
			}

			// Attribute names are compared ordinally; the first Name change triggers one top-level
			// rename and the loop stops, so a second Name entry is not handled again.
			foreach (var change in attributes.GetChangedAttributes())
			{
				if (string.CompareOrdinal(change.AttributeName, s_AttributeName) == 0)
				{
					IWelratorEditorNotificationHandler nodeHandler = new SimaticEditorNotificationHandler(m_ConfigurationObjectId, m_OpcUaService, new GridService(m_View));
					nodeHandler.TopLevelRename(notification.ChangeSet);
					break;
				}
			}
		}

		/// <summary>
		/// The configuration object's subtype selects the operation: the custom server interface
		/// subtype drags the nodes into the target, the server configuration subtype replaces local
		/// data from a companion specification, and any other or missing subtype does nothing.
		/// </summary>
		private void OnHandleReplaceLocalData(UaDataServerNode dropTarget, List<UaDataSimaticNode> uaDataSimaticNodes)
		{
			if (dropTarget == null)
			{
				return;
			}

			if (uaDataSimaticNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();

			var subType = SubType();
			if (string.IsNullOrEmpty(subType))
			{
				return;
			}

			if (subType.Equals("OpcUa.WelratorInterface"))
			{
				dragDropService.DragDropToACustomServerInterface(dropTarget, uaDataSimaticNodes, guiUpdater);
				return;
			}

			if (subType.Equals("OpcUa.ServerConfiguration"))
			{
				dragDropService.ReplaceLocalDataFromACompanionSpec(dropTarget, uaDataSimaticNodes, guiUpdater);
			}
		}

		/// <summary>
		/// The six ReplaceLocalData overloads below share one shape: a null node list returns
		/// early; otherwise a new GUI updater is handed, together with the nodes and the target, to
		/// the drag-drop node service, and a null drop target is passed through.
		/// </summary>
		private void OnHandleReplaceLocalData(IReadOnlyCollection<UaDataSimaticNode> uaDataNodes, UaDataArgumentNode dropTarget)
		{
			if (uaDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(uaDataNodes, dropTarget, guiUpdater);
		}

		private void OnHandleReplaceLocalData(IReadOnlyCollection<UaDataSimaticNode> uaDataNodes, UaDataSimaticNode dropTarget)
		{
			if (uaDataNodes == null)
			{
				return;
			}
			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(uaDataNodes, dropTarget, guiUpdater);
		}

		private void OnHandleReplaceLocalData(IReadOnlyCollection<ListDataNode> listDataNodes, ListDataNode dropTarget)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(listDataNodes, dropTarget, guiUpdater);
		}

		private void OnHandleReplaceLocalData(IReadOnlyCollection<UaDataSimaticNode> uaDataNodes, UaDataArgumentNode dropTarget, int startIndex)
		{
			if (uaDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(uaDataNodes, dropTarget, startIndex, guiUpdater);
		}

		private void OnHandleReplaceLocalData(IReadOnlyCollection<UaDataSimaticNode> uaDataNodes, UaDataSimaticNode dropTarget, int startIndex)
		{
			if (uaDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(uaDataNodes, dropTarget, startIndex, guiUpdater);
		}

		private void OnHandleReplaceLocalData(IReadOnlyCollection<ListDataNode> listDataNodes, ListDataNode dropTarget, int startIndex)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.ReplaceLocalData(listDataNodes, dropTarget, startIndex, guiUpdater);
		}

		/// <summary>
		/// Nodes dropped onto a browsable target are added to the SimaticNodeList list type, while
		/// the overload below, which has no target, adds list nodes to the Interface type.
		/// </summary>
		private void OnHandleDragDrop(IReadOnlyCollection<UaDataSimaticNode> listDataNodes, IBrowsable dragDropTarget, int startIndex)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.DragDrop(listDataNodes, startIndex, dragDropTarget, Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes.Types.SimaticNodeList, guiUpdater);
		}

		private void OnHandleDragDrop(IReadOnlyCollection<ListDataNode> listDataNodes, int startIndex)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.DragDrop(listDataNodes, startIndex, Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes.Types.Interface, guiUpdater);
		}

		/// <summary>
		/// Drops onto an existing data node pass no index to the service.
		/// </summary>
		private void OnHandleDragDrop(IDataNode dragDropTarget, IReadOnlyCollection<UaDataSimaticNode> listDataNodes)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.DragDrop(listDataNodes, dragDropTarget, guiUpdater);
		}

		private void OnHandleDragDrop(IDataNode dragDropTarget, IReadOnlyCollection<ListDataNode> listDataNodes)
		{
			if (listDataNodes == null)
			{
				return;
			}

			var guiUpdater = CreateGuiUpdater();
			var dragDropService = NodeService<IDragDropNodeService>();
			dragDropService.DragDrop(listDataNodes, dragDropTarget, guiUpdater);
		}

		/// <summary>
		/// Forwards the notification and logs feedback only if GetService has already created the
		/// consistency-check service; the rows are expanded in either case.
		/// </summary>
		private void OnSimaticConsistencyCheck(ISimaticConsistencyCheckNotification notification)
		{
			m_ConsistencyCheckService?.Notify(notification);
			m_ConsistencyCheckService?.LogFeedback();
			ExpandAllRows();
		}

		/// <summary>
		/// Each undo or redo builds a new notification handler over a new GridService for the
		/// current view and applies the notification's change set.
		/// </summary>
		private void UndoRedo(UndoRedoServerInterfaceNotification notification)
		{
			if (notification == null)
			{
				return;
			}

			IWelratorEditorNotificationHandler handler = new SimaticEditorNotificationHandler(m_ConfigurationObjectId, m_OpcUaService, new GridService(m_View));
			handler.UndoRedo(notification.Changeset);
		}

		#endregion

		#region GuiUpdate

		/// <summary>
		/// Removes the subscription made in SetView, using the configuration id that is current at
		/// the time of the call.
		/// </summary>
		private void UnregisterAllEvents()
		{
			m_OpcUaService?.Unsubscribe(this, m_ConfigurationObjectId);
		}

		private void ClearGrid()
		{
			var browsable = GetBrowsableGrid();
			browsable?.Clear();
		}

		/// <summary>
		/// Callback given to the node services for read, import and refresh, and only
		/// UaDataServerNode entries are used. When the view provides no browsable grid, it returns
		/// before invoking clearInterfaceHandler, so neither the handler nor the grid is cleared.
		/// Otherwise it clears both and appends one row per node whose UaNodeSet and UaInstance
		/// have the expected types. Example: three server nodes, one of which lacks a UaInstance,
		/// give two rows in input order.
		/// </summary>
		private void GridUpdate(IEnumerable<IDataNode> uaDataNodeList, Action clearInterfaceHandler, Func<UaNodeSet, UaInstance, IDataNode> createOpcStructure)
		{
			var dataNodeList = uaDataNodeList?.OfType<UaDataServerNode>();

			if (dataNodeList == null)
			{
				return;
			}

			var browsableGrid = GetBrowsableGrid();
			if (browsableGrid == null)
			{
				return;
			}

			clearInterfaceHandler?.Invoke();

			// Clear the grid until we have a better way to refresh the grid
			browsableGrid.Clear();
			foreach (var node in dataNodeList)
			{
				if (!(node?.UaNodeSet is UaNodeSet))
				{
					continue;
				}
				if (!(node.UaInstance is UaInstance))
				{
					continue;
				}

				CreateOpcUaStructure((UaNodeSet)node.UaNodeSet, (UaInstance)node.UaInstance, createOpcStructure);
			}
		}

		/// <summary>
		/// Appends one non-root row at the end of the grid, at index Count, built from the node the
		/// callback creates; a null model or instance adds nothing.
		/// </summary>
		private void CreateOpcUaStructure(UaNodeSet uaModel, UaInstance uaNode, Func<UaNodeSet, UaInstance, IDataNode> createNewNode)
		{
			if (uaModel == null)
			{
				return;
			}
			if (uaNode == null)
			{
				return;
			}

			void Action()
			{
				var gridElements = GetBrowsableGrid();
				var gridNode = createNewNode?.Invoke(uaModel, uaNode);
				gridElements.Insert(gridElements.Count, new OpcUaSimaticGridRow(gridNode, gridElements as IBrowsable, new ServerClipboardRenderer(), this, isRoot: false));
			}

			Action();
		}

		/// <summary>
		/// The grid-access helpers query the view as a service provider; a null view gives null,
		/// while a view that does not implement IServiceProvider makes the cast throw
		/// InvalidCastException.
		/// </summary>
		[CanBeNull]
		private IBrowsableGrid GetBrowsableGrid()
		{
			return ((IServiceProvider)m_View)?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
		}

		[CanBeNull]
		private ISelectionProvider GetSelectionProvider()
		{
			return ((IServiceProvider)m_View)?.GetService(typeof(ISelectionProvider)) as ISelectionProvider;
		}

		[CanBeNull]
		private IGrid GetGrid()
		{
			return ((IServiceProvider)m_View)?.GetService(typeof(IGrid)) as IGrid;
		}

		private void ExpandAllRows()
		{
			var grid = GetGrid();
			grid?.Body?.ExpandAllRows();
			grid?.Body?.Rebuild();
			GetBrowsableGrid().IsCollapsed = false;
		}

		/// <summary>
		/// Refresh uses the Simatic list node service, whereas reading and import use the server
		/// list node service; both hand GridUpdate over as their callback.
		/// </summary>
		private void TryRefreshSimaticInterface()
		{
			var service = m_ListNodeFactoryService?.GetService<ISimaticListNodeService>(m_ConfigurationObjectId);

			if (service == null)
			{
				return;
			}

			service.RefreshInterfaceList(GridUpdate);
		}

		/// <summary>
		/// Resolves a node service for this configuration id without a null check, so it throws
		/// NullReferenceException if SetView has not set the factory.
		/// </summary>
		private T NodeService<T>() where T : class
		{
			return m_ListNodeFactoryService.GetService<T>(m_ConfigurationObjectId);
		}

		/// <summary>
		/// Each operation gets a new updater whose feedback goes to the current view. The
		/// overloaded InsertNodes and WriteNodes method groups bind to whichever overload matches
		/// each delegate parameter. UpdatePanel and both WriteNodes callbacks do nothing in this
		/// class, and UndoDescription gives an empty text.
		/// </summary>
		private IGuiUpdater CreateGuiUpdater()
		{
			var service = new FeedbackDisplayerGuiService(m_View);
			return new GuiUpdater(service.ShowFeedback, UpdatePanel, null, UndoDescription,
				InsertNodes, InsertNodes, WriteNodes, WriteNodes, RefreshGui);
		}

		private void RefreshGui()
		{
			RebuildGrid();
			RefreshPropertyPage();
		}

		private void RebuildGrid()
		{
			var grid = GetGrid();
			grid?.Body?.Rebuild();
		}

		/// <summary>
		/// Reads each selected row's local data value and assigns it back unchanged, so any effect
		/// comes from the adapter's setter; rows without that adapter are skipped.
		/// </summary>
		private void RefreshPropertyPage()
		{
			var selectedRows = GetSelectionProvider()?.GetSelectedComponents()?.OfType<OpcUaSimaticGridRow>().ToList();

			if (selectedRows == null)
			{
				return;
			}
			foreach (var row in selectedRows)
			{
				var localData = row.GetPropertyAdapter(s_LocalData);

				if (localData == null)
				{
					continue;
				}

				var value = localData.PropertyValue as string;
				localData.PropertyValue = value;
			}
		}

		private MultiLanguageString UndoDescription(ICommand command)
		{
			return new MultiLanguageString(string.Empty);
		}

		private void WriteNodes(IReadOnlyCollection<ListDataNode> nodes)
		{
		}

		private void WriteNodes(IInterfaceListHandler handler)
		{
		}

		/// <summary>
		/// Returns the first selected grid row, or null when no grid row is selected or the view is
		/// unset.
		/// </summary>
		[CanBeNull]
		private OpcUaSimaticGridRow GetDropTarget()
		{
			var selectionProvider = m_View?.GetService<ISelectionProvider>();
			var componentSelection = selectionProvider?.GetSelectedComponents();
			return componentSelection?.OfType<OpcUaSimaticGridRow>().FirstOrDefault();
		}

		/// <summary>
		/// Expects a List&lt;object&gt; whose first item holds the new nodes and whose optional
		/// second item is the drop target. Example: a list holding only the nodes gives a null
		/// target, so the nodes go in at startIndex; any other result shape is ignored.
		/// </summary>
		private void InsertNodes(object result, int startIndex)
		{
			var list = result as List<object>;
			if (list == null)
			{
				return;
			}

			if (list.Count < 1)
			{
				return;
			}
			var newNodes = list[0];
			var dropTarget = list.Count > 1 ? list[1] as IBrowsable : null;

			var browsableList = newNodes as IReadOnlyList<ListDataNode>;
			if (browsableList != null)
			{
				InsertNodes(browsableList, dropTarget, startIndex);
			}
			var edityList = newNodes as IReadOnlyList<UaDataSimaticNode>;
			if (edityList != null)
			{
				InsertNodes(edityList, dropTarget, startIndex);
			}
		}

		/// <summary>
		/// Only a drop target row that holds a Simatic node which is an object receives the nodes
		/// as children, at position 0. Rows with other data nodes, rows with a Simatic node that is
		/// not an object, or no row at all insert at startIndex without a target.
		/// </summary>
		private void InsertNodes(IReadOnlyList<UaDataSimaticNode> nodes, IBrowsable browsable, int startIndex)
		{
			if (nodes == null)
			{
				return;
			}
			
			var dropContentTarget = browsable as OpcUaSimaticGridRow;
			var viewContentHandler = new SimaticEditorViewContentHandler(m_View, m_OpcUaService.ServiceFactory);
			if (dropContentTarget != null)
			{
				if (!(dropContentTarget.DataNode is UaDataSimaticNode simaticNode))
				{
					viewContentHandler.InsertContent(nodes, startIndex: startIndex);
					return;
				}

				if (simaticNode.IsObject)
				{
					viewContentHandler.InsertContent(nodes, dropContentTarget, startIndex: 0);
				}
				else
				{
					viewContentHandler.InsertContent(nodes, startIndex: startIndex);
				}
			}
			else
			{
				viewContentHandler.InsertContent(nodes, startIndex: startIndex);
			}
		}

		/// <summary>
		/// List nodes go into any grid-row target at position 0; without a target they go in at
		/// startIndex.
		/// </summary>
		private void InsertNodes(IReadOnlyList<ListDataNode> nodes, IBrowsable browsable, int startIndex)
		{
			if (nodes == null)
			{
				return;
			}
			
			var dropContentTarget = browsable as OpcUaSimaticGridRow;
			var viewContentHandler = new SimaticEditorViewContentHandler(m_View, m_OpcUaService.ServiceFactory);
			if (dropContentTarget != null)
			{
				viewContentHandler.InsertContent(nodes, dropContentTarget, startIndex: 0);
			}
			else
			{
				viewContentHandler.InsertContent(nodes, startIndex: startIndex);
			}
		}

		/// <summary>
		/// Dispatches on the runtime list type to the browsable-first overloads; a null browsable
		/// or any other list type inserts nothing.
		/// </summary>
		private void InsertNodes(IBrowsable browsable, object newNodes, int startIndex)
		{
			if (browsable == null)
			{
				return;
			}

			switch (newNodes)
			{
				case IReadOnlyList<ListDataNode> listNodes:
					InsertNodes(browsable, listNodes, startIndex);
					break;
				case IReadOnlyList<UaDataSimaticNode> edityNodes:
					InsertNodes(browsable, edityNodes, startIndex);
					break;
			}
		}

		/// <summary>
		/// Inserts under the given browsable at startIndex, regardless of the current selection.
		/// </summary>
		private void InsertNodes(IBrowsable browsable, IReadOnlyList<UaDataSimaticNode> nodes, int startIndex)
		{
			var viewContentHandler = new SimaticEditorViewContentHandler(m_View, m_OpcUaService.ServiceFactory);

			var opcUaSimaticGridRow = GetDropTarget();
			viewContentHandler.InsertContent(browsable, nodes, startIndex);
		}

		private void InsertNodes(IBrowsable browsable, IReadOnlyList<ListDataNode> nodes, int startIndex)
		{
			var viewContentHandler = new SimaticEditorViewContentHandler(m_View, m_OpcUaService.ServiceFactory);
			var lastOpcUaSimaticGridRow = GetDropTarget();
			viewContentHandler.InsertContent(browsable, nodes, startIndex);
		}

		#endregion

		private void UpdatePanel(IInterfaceListHandler handler, IDataNode dataNode)
		{
		}

		/// <summary>
		/// Returns the configuration object's subtype, or null when the navigation service or the
		/// object is not found.
		/// </summary>
		private string SubType()
		{
			var service = m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
			var root = service?.LookupCoreObject(m_ConfigurationObjectId);
			return root?.GetSubType();
		}

		/// <summary>
		/// Looked up anew on each access, so it reflects the current object and may be null.
		/// </summary>
		private ICoreObject ConfigurationObject
		{
			get
			{
				var service = m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
				return service?.LookupCoreObject(m_ConfigurationObjectId);
			}
		}

		/// <summary>
		/// Returns a new notification handler, bound to a new GridService for the current view, on
		/// every call.
		/// </summary>
		[NotNull]
		private IWelratorEditorNotificationHandler GetHandlers()
		{
			var gridService = new GridService(m_View);
			IWelratorEditorNotificationHandler nodeHandler = new SimaticEditorNotificationHandler(m_ConfigurationObjectId, m_OpcUaService, gridService);
			return nodeHandler;
		}

		/// <summary>
		/// The command is ignored; the text always comes from the delete-rows resource key.
		/// </summary>
		[NotNull]
		private static MultiLanguageString UndoRedoText([NotNull] ICommand cmd)
		{
			return new MultiLanguageString(s_UndoTextDeleteRows, typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic));
		}
	}
}
