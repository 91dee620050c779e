/*
 * Call order matters. PostAttach fetches the OPC UA service, SetPayload stores and registers the
 * configuration id, and SetView subscribes to that configuration and binds the list node factory
 * to it. Read, refresh, import and undo/redo go to the server list node service for that id, which
 * calls GridUpdate back to refill the grid. Domain notifications arrive through Notify. The view
 * and its rows reach this object's services through IServiceProvider.GetService.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Base.Parser;
using static Siemens.Welrator.OpcUa.Base.Types.UaNodeSet;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.Services;

#endregion

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.Controller
{
	/// <summary>
	/// Controller of the server interface editor: reads, imports and refreshes the server
	/// interface of one configuration and fills the view's grid with one row per server node.
	/// </summary>
	internal class ServerInterfaceEditorDomainLogic : DlcBase, IViewDomainLogic, ISubscriber, IServerInterfaceEditorDomainLogic, IServiceProvider
	{
		/// <summary>
		/// Null until SetPayload runs. It is used for subscribing, for the node service lookup and
		/// by the consistency check service.
		/// </summary>
		private string m_ConfigurationObjectId;
		private IOpcUaService m_OpcUaService;
		private IView m_View;
		private IListNodeFactoryService m_ListNodeFactoryService;
		private IServerConsistencyCheckService m_ConsistencyCheckService;
		private FeedbackDisplayer m_FeedbackDisplayer;

		public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.Controller.ServerInterfaceEditorDomainLogic";

		private const string s_ImportTitle = @"ServerInterface_Import_Title";

		#region IViewDomainLogic

		/// <summary>
		/// A null view means teardown: the subscription is dropped and the earlier view is kept.
		/// </summary>
		void IViewDomainLogic.SetView(IView view)
		{
			// Unsubscribes with the same id used to subscribe. m_View is left as it was.
			if (view == null)
			{
				m_OpcUaService?.Unsubscribe(this, m_ConfigurationObjectId);
				return;
			}

			m_View = view;
			(m_View as IServerDomainLogicSubscription)?.Subscribe(this);

			// Uses the stored id, so if SetView came before SetPayload the subscription would be
			// made with a null id.
			m_OpcUaService?.Subscribe(this, m_ConfigurationObjectId);
			m_ListNodeFactoryService = m_OpcUaService?.ServiceFactory?.GetService<IListNodeFactoryService>();
			// Binds the factory to this configuration so that NodeService can later find the
			// matching server list node service.
			m_ListNodeFactoryService?.SetConfigurationId(m_ConfigurationObjectId);
		}

		/// <summary>
		/// The payload names the server configuration; it must arrive before the view.
		/// </summary>
		void IViewDomainLogic.SetPayload(object payload)
		{
			if (!(payload is Dictionary<string, object> dictionary))
			{
				return;
			}
			// The indexer throws if the key is missing. A value that is not a string becomes null
			// and raises ArgumentNullException. A payload that is not a dictionary is ignored
			// above.
			var configurationObjectId = dictionary["ConfigurationObjectId"] as string;
			if (configurationObjectId == null)
			{
				throw new ArgumentNullException("configurationCoreObjectId");
			}

			m_ConfigurationObjectId = configurationObjectId;
			// m_OpcUaService is set in PostAttach, so a payload arriving before attach registers a
			// null factory.
			ServerInterfaceRegistrationService.Register(configurationObjectId, m_OpcUaService?.ServiceFactory);
		}

		#endregion

		#region IServerInterfaceEditorDomainLogic

		string IServerInterfaceEditorDomainLogic.ConfigurationObjectId => m_ConfigurationObjectId;

		/// <summary>
		/// The import result, error or success, comes back as an imported notification.
		/// </summary>
		void IServerInterfaceEditorDomainLogic.ImportServerInterface(string fileName, ICancelable cancelable)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			// An empty file name returns before any service call, so no imported notification
			// follows.
			NodeService()?.ImportInterface(fileName, GridUpdate, cancelable);
		}

		void IServerInterfaceEditorDomainLogic.ReadServerInterface()
		{
			NodeService()?.ReadInterfaceList(GridUpdate);
		}

		void IServerInterfaceEditorDomainLogic.RefreshServerInterface()
		{
			NodeService()?.RefreshInterfaceList(GridUpdate);
		}

		#endregion

		protected override void PostAttach()
		{
			// If the loaded object is not an IServiceProvider, m_OpcUaService stays null and every
			// later ?. call on it does nothing.
			var opcUaServiceDlcObject = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
			m_OpcUaService = (opcUaServiceDlcObject as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			m_FeedbackDisplayer = new FeedbackDisplayer(WorkingContext, null);
			base.PostAttach();
		}

		/// <summary>
		/// Local objects first, the configuration id for a request of type string, the rest from
		/// the service factory.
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
			if (serviceType == typeof(IServiceFactory))
			{
				return m_OpcUaService?.ServiceFactory;
			}
			// Any request for typeof(string) returns the configuration id.
			if (serviceType == typeof(string))
			{
				return m_ConfigurationObjectId;
			}
			if (serviceType == typeof(FeedbackDisplayer))
			{
				return m_FeedbackDisplayer;
			}
			if (serviceType == typeof(IServerConsistencyCheckService))
			{
				// Created on first request and cached. It captures the configuration id current at
				// that moment.
				return m_ConsistencyCheckService ?? (m_ConsistencyCheckService = new ServerConsistencyCheckService(m_ConfigurationObjectId, m_OpcUaService, WorkingContext));
			}
			// Anything else is passed to the service factory when it is an IServiceProvider,
			// otherwise null is returned.
			return (m_OpcUaService?.ServiceFactory as IServiceProvider)?.GetService(serviceType);
		}

		/// <summary>
		/// Handles the notifications of the OpcUa-Domain for this configuration.
		/// </summary>
		public void Notify(IOpcUaNotification notification)
		{
			// A null notification or any other type does nothing.
			switch (notification?.NotificationType)
			{
				case OpcUaNotificationType.OnServerInterfaceHasBeenImported:
					OnServerInterfaceImported(notification as IOpcUaServerInterfaceImportedNotification);
					break;
				case OpcUaNotificationType.OnServerConsistencyCheckNotification:
					// Results reach the check service only if something has already requested it;
					// the grid is rebuilt either way.
					m_ConsistencyCheckService?.Notify(notification as IServerConsistencyCheckNotification);
					m_ConsistencyCheckService?.LogFeedback();
					RebuildGrid();
					break;
				case OpcUaNotificationType.OnUndoRedoServerInterface:
					NodeService()?.UndoRedo(ClearGrid, GridUpdate);
					break;
				case OpcUaNotificationType.OnObjectModelChangeForServerInterface:
				case OpcUaNotificationType.OnRebuildServerInterface:
					RebuildGrid();
					break;
			}
		}

		#region controller functionality

		[CanBeNull]
		private IServerListNodeService NodeService()
		{
			// Null when the factory is missing. Each caller uses ?., so the request is then
			// dropped silently.
			return m_ListNodeFactoryService?.GetService<IServerListNodeService>(m_ConfigurationObjectId);
		}

		/// <summary>
		/// Openness imports report on their own; for the editor an error is shown and logged, a
		/// missing file only logged, and a success logged.
		/// </summary>
		private void OnServerInterfaceImported(IOpcUaServerInterfaceImportedNotification notification)
		{
			// Openness calls report their own results. A null error or NoError ends here with
			// nothing shown or logged.
			if (notification == null || notification.IsOpennessCall)
			{
				return;
			}
			var errorInfo = notification.ErrorInfo as ErrorInformation;
			if (errorInfo == null || errorInfo.Type == ErrorInformation.ErrorType.NoError)
			{
				return;
			}
			// FileNotFound is only logged; any other error is shown in a message box and then
			// logged.
			if (errorInfo.Type != ErrorInformation.ErrorType.FileNotFound)
			{
				DisplayError.ShowMessageBox(m_FeedbackDisplayer, errorInfo, notification.FileName, s_ImportTitle);
			}
			DisplayError.LogError(m_FeedbackDisplayer, errorInfo, notification.FileName);
		}

		/// <summary>
		/// The handler is cleared before the grid, then one root row is added per server node.
		/// </summary>
		private void GridUpdate(IEnumerable<IDataNode> dataNodes, Action clearInterfaceHandler, Func<UaNodeSet, UaInstance, IDataNode> createOpcStructure)
		{
			// Only UaDataServerNode items are kept; data nodes of other types are dropped.
			var dataNodeList = dataNodes?.OfType<UaDataServerNode>();
			var browsableGrid = GetBrowsableGrid();
			// If either is missing, neither the interface handler nor the grid is cleared.
			if (dataNodeList == null || browsableGrid == null)
			{
				return;
			}

			// The interface handler is cleared before the grid rows are removed.
			clearInterfaceHandler?.Invoke();
			browsableGrid.Clear();
			foreach (var node in dataNodeList)
			{
				// Nodes lacking a node set or an instance get no row, and neither do nodes for
				// which the factory returns null.
				if (!(node.UaNodeSet is UaNodeSet uaNodeSet) || !(node.UaInstance is UaInstance uaInstance))
				{
					continue;
				}
				var gridNode = createOpcStructure?.Invoke(uaNodeSet, uaInstance);
				if (gridNode == null)
				{
					continue;
				}
				// Inserting at Count appends, so rows follow node order: three nodes become rows
				// 0, 1 and 2. Each row gets this object as its service provider.
				browsableGrid.Insert(browsableGrid.Count, new OpcUaCommonServerGridRow(gridNode, browsableGrid as IBrowsable, new ServerClipboardRenderer(), this));
			}
			// The grid body is rebuilt once, after all rows are inserted.
			RebuildGrid();
		}

		private void ClearGrid()
		{
			GetBrowsableGrid()?.Clear();
		}

		private void RebuildGrid()
		{
			(((IServiceProvider)m_View)?.GetService(typeof(IGrid)) as IGrid)?.Body?.Rebuild();
		}

		[CanBeNull]
		private IBrowsableGrid GetBrowsableGrid()
		{
			// The view must implement IServiceProvider, because the explicit cast throws
			// otherwise.
			return ((IServiceProvider)m_View)?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
		}

		#endregion
	}
}
