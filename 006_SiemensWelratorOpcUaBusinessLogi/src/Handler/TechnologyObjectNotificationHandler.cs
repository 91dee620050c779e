using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
	/// <summary>
	/// Handles the grid updates after changes done on the grid or something in the object frame.
	/// The grid is refreshed for recively changes on the corresponding core objects without
	/// loosing the expanded state.
	/// </summary>
	internal class TechnologyObjectNotificationHandler : CommonWelratorNotificationHandler
	{
		private const string s_FolderName = "TechnologicalParamFolder";
		private IOpcUaService m_OpcUaService;

		public TechnologyObjectNotificationHandler(string configurationObjectId, System.IServiceProvider viewServiceProvider, IOpcUaService opcUaService, WelratorInterfaceNodeTypes nodeType, IGridService gridService) : base(configurationObjectId, opcUaService?.ServiceFactory, viewServiceProvider, nodeType, gridService)
		{
			m_OpcUaService = opcUaService;
		}


		public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
		{
			Changeset = new ChangesetReader(changeSet);
			// Read and write operations are split into separate handlers; a new handler is created
			// for every notification, so no state carries over between notifications.
			if (Changeset.IsReadOperation)
			{
				new TechnologyObjectNotificationsForReadOps(m_ConfigurationObjectId, m_ViewServiceProvider, m_OpcUaService, m_NodeType, m_GridService).OnModelChange(changeSet, fromUndoRedo);
				return;
			}
			// Write operations are always passed fromUndoRedo as false, whatever the caller
			// reported.
			new TechnologyObjectNotificationsForWriteOps(m_ConfigurationObjectId, m_ViewServiceProvider, m_OpcUaService, m_NodeType, m_GridService).OnModelChange(changeSet, false);
		}


		/// <summary>
		/// Finds the root of the core object below the technological parameter folder
		/// </summary>
		public ICoreObject FindCoreObjectsRoot(ICoreObject coreObject)
		{
			// The root is searched for below the technological parameter folder by its folder
			// name.
			return CoreObjectService.FindRoot(coreObject, s_FolderName);
		}

		/// <summary>
		/// Enthält Änderungen am Core-Object.
		/// </summary>
		private ChangesetReader Changeset { get; set; }
	}
}
