/*
 * Routes the server-interface editor's commands (delete, expand/collapse, import, export,
 * consistency check, refresh and feedback logging) to private handler pairs, one method that
 * executes and one that updates the command's UI state. The public ICommandTarget members forward
 * to an aggregator that PostAttach builds, so no command can be served before attachment. Most
 * handlers look up the active view, which is only returned while it is an OpcUaServerEditorView,
 * and take the grid, domain logic or consistency-check service from it through GetService. When a
 * needed service is missing, most handlers skip their work and still report SUCCESS.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using static Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommandTarget;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{
	/// <summary>
	/// Apart from Initialize and Dispose, every ICommandTarget member here only forwards to
	/// m_Handler, so command routing lives entirely in the aggregator built by
	/// CreateCommandTargetAggregator.
	/// </summary>
	internal class ServerEditorCommandTarget : DlcBase, ICommandTarget
	{
		/// <summary>
		/// The identifier string is the fully qualified name of this class.
		/// </summary>
		public static string DlcId
		{
			get
			{
				return "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ServerEditorCommandTarget";
			}
		}

		private ServerEditorCommandTarget()
		{
		}

		/// <summary>
		/// The passed view is not kept; each handler resolves the view afresh through ActiveView
		/// when it runs.
		/// </summary>
		public void Initialize(IView view)
		{
		}

		public string CreateMacro(ICommand command)
		{
			return m_Handler.CreateMacro(command);
		}

		public CommandResult Execute(ICommand command)
		{
			return m_Handler.Execute(command);
		}

		public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
		{
			m_Handler.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
		}

		public TargetUndoBehavior GetUndoBehavior(ICommand command)
		{
			return m_Handler.GetUndoBehavior(command);
		}

		public bool IsResponsible(ICommand command)
		{
			return m_Handler.IsResponsible(command);
		}

		public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
		{
			return m_Handler.UpdateCommandUI(command, updateUi);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Both paths report SUCCESS. With a null command the result is only returned; otherwise
		/// the same result is also stored on command.CommandResult.
		/// </summary>
		private CommandResult Delete(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			if (command == null)
			{
				return commandResult;
			}
			IList commandObjects = command.CommandObjects;
			return command.CommandResult = commandResult;
		}

		/// <summary>
		/// Enables Application.Delete without any check whenever this target is asked to update its
		/// UI.
		/// </summary>
		private bool DeleteUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Enabled = true;
			return true;
		}

		/// <summary>
		/// With no editor view active, GetDomainLogic yields null, nothing is refreshed and SUCCESS
		/// is still returned.
		/// </summary>
		private CommandResult RefreshGrid(ICommand command)
		{
			IServerInterfaceEditorDomainLogic domainLogic = GetDomainLogic();
			domainLogic?.RefreshServerInterface();
			return new CommandResult(CommandReturnCodes.SUCCESS);
		}

		private bool RefreshGridUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Enabled = false;
			// Needs all three conditions: the editor has focus, the grid has at least one row, and
			// the working context is not a reference project.
			updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView) && !ReferenceProjectService.IsReferenceProject(base.WorkingContext);
			return true;
		}

		/// <summary>
		/// The IsCollapsed flag on the grid model decides the direction, not the rows' current
		/// state. Example: IsCollapsed is true, so all rows expand and the flag becomes false; the
		/// next call collapses them and sets it back to true.
		/// </summary>
		private CommandResult ExpandCollapseGrid(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			IView activeView = ActiveView;
			if (activeView == null)
			{
				return commandResult;
			}
			IGrid grid = activeView.GetService(typeof(IGrid)) as IGrid;
			// The browsable service must be the concrete OpcUaCommonServerGrid, because the toggle
			// flag lives on that type.
			OpcUaCommonServerGrid opcUaCommonServerGrid = activeView.GetService(typeof(IBrowsable)) as OpcUaCommonServerGrid;
			if (grid == null || opcUaCommonServerGrid == null)
			{
				return commandResult;
			}
			if (opcUaCommonServerGrid.IsCollapsed)
			{
				grid.Body.ExpandAllRows();
				opcUaCommonServerGrid.IsCollapsed = false;
			}
			else
			{
				grid.Body.CollapseAllRows();
				opcUaCommonServerGrid.IsCollapsed = true;
			}
			return commandResult;
		}

		private bool ExpandCollapseGridUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Enabled = false;
			updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);
			return true;
		}

		/// <summary>
		/// Steps run in this order: confirm the overwrite only if the grid already has rows, then
		/// ask for a file, then import under a progress window. A Cancel at the confirmation
		/// returns Cancel without touching command.CommandResult. An empty file name stores Failed
		/// on the command.
		/// </summary>
		private CommandResult ImportOpcUaDescription(ICommand command)
		{
			if (!IsGridEmpty(ActiveView))
			{
				FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(base.WorkingContext, null);
				if (feedbackDisplayer.LogMessage("ServerInterfaceOverwrite", null, DisplayStrategy.ModalDialog, "ServerInterfaceOverwrite_Title").ConfirmationResult == Siemens.Automation.CommonServices.FeedbackService.ConfirmationResult.Cancel)
				{
					return new CommandResult(CommandReturnCodes.Cancel);
				}
			}
			string importFileName = GetImportFileName();
			CommandReturnCodes commandReturnCodes = CommandReturnCodes.Failed;
			if (string.IsNullOrEmpty(importFileName))
			{
				CommandResult result = new CommandResult(commandReturnCodes);
				command.CommandResult = result;
				return result;
			}
			IView activeView = ActiveView;
			using (ProgressWindow.ProgressWindow progressWindow = new ProgressWindow.ProgressWindow())
			{
				// A determinate window with one step. Its Cancelable is handed to the import
				// below, and the final argument is true here but false in the consistency-check
				// handlers.
				progressWindow.Init(base.WorkingContext, MultiLingual.Load(() => Resources.ProgressWindow.ImportCaption), MultiLingual.Load(() => Resources.ProgressWindow.DescriptionImportText), MultiLingual.Load(() => Resources.ProgressWindow.ImportProgressText, MultilingualTextFactory.CreateStringBased(importFileName)), ProgressService.ProgressType.Determinate, 1, true);
				progressWindow.Begin();
				// If the view offers no domain logic, the window opens and closes with no import,
				// and SUCCESS is still reported.
				IServerInterfaceEditorDomainLogic serverInterfaceEditorDomainLogic = (activeView?.GetService(typeof(IServerInterfaceEditorDomainLogic))) as IServerInterfaceEditorDomainLogic;
				if (serverInterfaceEditorDomainLogic != null)
				{
					serverInterfaceEditorDomainLogic.ImportServerInterface(importFileName, progressWindow.Cancelable);
				}
			}
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			command.CommandResult = commandResult;
			return commandResult;
		}

		private bool ImportOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Enabled = false;
			updateUi.Enabled = HasFocus() && !ReferenceProjectService.IsReferenceProject(base.WorkingContext);
			return true;
		}

		/// <summary>
		/// Follows a chain: configuration id from the domain logic, then the service factory from
		/// that domain logic as an IServiceProvider, then the navigation service, then the lookup.
		/// A break anywhere in the chain yields null.
		/// </summary>
		private ICoreObject GetConfigurationObject()
		{
			string configurationId = GetConfigurationId();
			if (string.IsNullOrEmpty(configurationId))
			{
				return null;
			}
			IServerInterfaceEditorDomainLogic domainLogic = GetDomainLogic();
			if (domainLogic == null)
			{
				return null;
			}
			IServiceFactory serviceFactory = (domainLogic as IServiceProvider)?.GetService<IServiceFactory>();
			IObjectFrameNavigationService objectFrameNavigationService = serviceFactory?.GetService<IObjectFrameNavigationService>();
			if (objectFrameNavigationService == null)
			{
				return null;
			}
			return objectFrameNavigationService.LookupCoreObject(configurationId);
		}

		/// <summary>
		/// An empty string stands for "no domain logic", and GetConfigurationObject turns it into
		/// null.
		/// </summary>
		private string GetConfigurationId()
		{
			IServerInterfaceEditorDomainLogic domainLogic = GetDomainLogic();
			if (domainLogic != null)
			{
				return domainLogic.ConfigurationObjectId;
			}
			return string.Empty;
		}

		/// <summary>
		/// Null unless the active view is the editor view and it provides the domain-logic service.
		/// </summary>
		private IServerInterfaceEditorDomainLogic GetDomainLogic()
		{
			return ActiveView?.GetService(typeof(IServerInterfaceEditorDomainLogic)) as IServerInterfaceEditorDomainLogic;
		}

		/// <summary>
		/// Builds a fresh command carrying the configuration object and hands it to
		/// ExportServerInterfaceService together with the business-logic command helper; that
		/// service's result is returned. A missing processor or configuration object gives SUCCESS
		/// with no export.
		/// </summary>
		private CommandResult ExportOpcUaDescription(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			ICommandProcessor commandProcessor = LoadCommandProcessor();
			if (commandProcessor == null)
			{
				return commandResult;
			}
			ICoreObject configurationObject = GetConfigurationObject();
			if (configurationObject == null)
			{
				return commandResult;
			}
			// The command is created only to carry the object into the service and is not executed
			// through the processor. Its id is also registered in the aggregator, where it maps to
			// ExportOpcUaDescriptionFile.
			ICommand exportCommand = commandProcessor.CreateCommand("Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile");
			exportCommand.CommandObjects = new List<object> { configurationObject };
			ExportServerInterfaceService exportServerInterfaceService = new ExportServerInterfaceService(base.WorkingContext, m_BlCommandHelper);
			return exportServerInterfaceService.ExportServerInterfaceFile(exportCommand);
		}

		/// <summary>
		/// Always visible; enabled only with focus and a non-empty grid.
		/// </summary>
		private bool ExportOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Visible = true;
			updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);
			return true;
		}

		/// <summary>
		/// Takes the configuration object from the command's own objects rather than the active
		/// view, so it does not depend on an editor view. The object is checked before the
		/// processor is loaded.
		/// </summary>
		private CommandResult ExportOpcUaDescriptionFile(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			ICoreObject configurationObject = GetConfigurationObject(command);
			if (configurationObject == null)
			{
				return commandResult;
			}
			ICommandProcessor commandProcessor = LoadCommandProcessor();
			if (commandProcessor == null)
			{
				return commandResult;
			}
			ICommand exportCommand = commandProcessor.CreateCommand("Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile");
			exportCommand.CommandObjects = new List<object> { configurationObject };
			ExportServerInterfaceService exportServerInterfaceService = new ExportServerInterfaceService(base.WorkingContext, m_BlCommandHelper);
			return exportServerInterfaceService.ExportServerInterfaceFile(exportCommand);
		}

		private bool ExportOpcUaDescriptionFileUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Visible = true;
			// Enabled only when the first command object holds a non-empty ServerInterfaceFile
			// blob.
			updateUi.Enabled = !IsDataEmpty(GetConfigurationObject(command));
			return true;
		}

		/// <summary>
		/// Needs the view, its grid and the view's own working context, not base.WorkingContext.
		/// The grid body is rebuilt inside the progress scope even when no consistency-check
		/// service is found.
		/// </summary>
		private CommandResult LogFeedback(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			IView activeView = ActiveView;
			if (activeView == null)
			{
				return commandResult;
			}
			IGrid grid = activeView.GetService(typeof(IGrid)) as IGrid;
			if (grid == null)
			{
				return commandResult;
			}
			IWorkingContext workingContext = activeView.GetService(typeof(IWorkingContext)) as IWorkingContext;
			if (workingContext == null)
			{
				return commandResult;
			}
			using (ProgressWindow.ProgressWindow progressWindow = new ProgressWindow.ProgressWindow())
			{
				progressWindow.Init(workingContext, MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckCaption), MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckDescriptionText), MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckProgressText), ProgressService.ProgressType.Determinate, 1, false);
				progressWindow.Begin();
				IServerConsistencyCheckService serverConsistencyCheckService = activeView.GetService(typeof(IServerConsistencyCheckService)) as IServerConsistencyCheckService;
				serverConsistencyCheckService?.LogFeedback();
				grid.Body.Rebuild();
			}
			return commandResult;
		}

		/// <summary>
		/// Sets only Visible and leaves Enabled as the caller supplied it.
		/// </summary>
		private bool LogFeedbackUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Visible = true;
			return true;
		}

		/// <summary>
		/// Only the first command object counts, and only if it is an ICoreObject. Example:
		/// [coreObj, other] gives coreObj, ["text"] gives null, and a null command or empty list
		/// gives null.
		/// </summary>
		private static ICoreObject GetConfigurationObject(ICommand command)
		{
			IList commandObjects = command?.CommandObjects;
			if (commandObjects != null && commandObjects.Count > 0)
			{
				return commandObjects[0] as ICoreObject;
			}
			return null;
		}

		/// <summary>
		/// Returns true for a null object, a missing attribute set, an attribute that is not a
		/// CoreXmlBlob, or a blob of length 0.
		/// </summary>
		private static bool IsDataEmpty(ICoreObject configObject)
		{
			CoreXmlBlob coreXmlBlob = (configObject?.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet)?.GetAttribute("ServerInterfaceFile") as CoreXmlBlob;
			if (coreXmlBlob == null)
			{
				return true;
			}
			return coreXmlBlob.Length == 0L;
		}

		/// <summary>
		/// Walks rows by index from 0 to GetRowCount()-1 and keeps the DataNode of each
		/// OpcUaCommonServerGridRow, silently skipping other row types, so the list follows view
		/// order. Returns null, not an empty list, for null view data.
		/// </summary>
		private static List<IDataNode> CollectDataNodes(IViewData viewData)
		{
			if (viewData == null)
			{
				return null;
			}
			List<IDataNode> list = new List<IDataNode>();
			int rowCount = viewData.GetRowCount();
			for (int i = 0; i < rowCount; i++)
			{
				OpcUaCommonServerGridRow opcUaCommonServerGridRow = viewData.RowFromIndex(i) as OpcUaCommonServerGridRow;
				if (opcUaCommonServerGridRow != null)
				{
					list.Add(opcUaCommonServerGridRow.DataNode);
				}
			}
			return list;
		}

		/// <summary>
		/// Works like LogFeedback but needs no grid and does not rebuild one afterwards.
		/// </summary>
		private CommandResult ConsistencyCheck(ICommand command)
		{
			CommandResult commandResult = new CommandResult(CommandReturnCodes.SUCCESS);
			IView activeView = ActiveView;
			if (activeView == null)
			{
				return commandResult;
			}
			IWorkingContext workingContext = activeView.GetService(typeof(IWorkingContext)) as IWorkingContext;
			if (workingContext == null)
			{
				return commandResult;
			}
			using (ProgressWindow.ProgressWindow progressWindow = new ProgressWindow.ProgressWindow())
			{
				progressWindow.Init(workingContext, MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckCaption), MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckDescriptionText), MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckProgressText), ProgressService.ProgressType.Determinate, 1, false);
				progressWindow.Begin();
				IServerConsistencyCheckService serverConsistencyCheckService = activeView.GetService(typeof(IServerConsistencyCheckService)) as IServerConsistencyCheckService;
				serverConsistencyCheckService?.RunConsistencyCheck();
			}
			return commandResult;
		}

		private bool ConsistencyCheckUi(ICommand command, ICommandUIUpdate updateUi)
		{
			updateUi.Enabled = false;
			updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);
			return true;
		}

		/// <summary>
		/// Any dialog result other than OK becomes an empty string, which ImportOpcUaDescription
		/// turns into a Failed result.
		/// </summary>
		private string GetImportFileName()
		{
			ImportOpenDialog importOpenDialog = new ImportOpenDialog(base.WorkingContext, ImportOpenDialog.DialogType.Import)
			{
				Filter = new MultiLanguageString("ImportFileFilter", typeof(Siemens.Welrator.OpcUa.Resources.ImportDialog)).ToString()
			};
			if (importOpenDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return string.Empty;
			}
			return importOpenDialog.ImportedFilePath;
		}

		/// <summary>
		/// A missing grid, body or data, or zero rows all count as empty. A null view therefore
		/// also counts as empty, which disables the grid-based commands whenever the editor view is
		/// not active.
		/// </summary>
		private bool IsGridEmpty(IView view)
		{
			IGrid grid = view?.GetService(typeof(IGrid)) as IGrid;
			if (grid == null)
			{
				return true;
			}
			IViewData viewData = grid.Body?.GridData;
			if (viewData == null)
			{
				return true;
			}
			if (viewData.GetRowCount() == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Starts from an empty aggregator and registers each command id with its execute and
		/// UI-update pair. Two ids share the ExportOpcUaDescriptionFile pair.
		/// </summary>
		private CommandTargetAggregator CreateCommandTargetAggregator()
		{
			CommandTargetAggregator commandTargetAggregator = new CommandTargetAggregator(Array.Empty<ICommandTarget>());
			commandTargetAggregator.Add(new SometimesEnabled("Application.Delete", Delete, DeleteUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.ExpandCollapseServerInterfaceGrid", ExpandCollapseGrid, ExpandCollapseGridUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.ImportOpcUaDescription", ImportOpcUaDescription, ImportOpcUaDescriptionUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.ExportOpcUaDescription", ExportOpcUaDescription, ExportOpcUaDescriptionUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.ConsistencyCheck", ConsistencyCheck, ConsistencyCheckUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.RefreshGrid", RefreshGrid, RefreshGridUi));
			commandTargetAggregator.Add(new SometimesEnabled("Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile", ExportOpcUaDescriptionFile, ExportOpcUaDescriptionFileUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.ExportOpcUaDescriptionFile", ExportOpcUaDescriptionFile, ExportOpcUaDescriptionFileUi));
			commandTargetAggregator.Add(new SometimesEnabled("OpcUaServerEditor.Logfeedback", LogFeedback, LogFeedbackUi));
			return commandTargetAggregator;
		}

		private IView ActiveView
		{
			get
			{
				return GetActiveView();
			}
		}

		private bool IsOpcUaEditorView(IView activeView)
		{
			return activeView is OpcUaServerEditorView;
		}

		/// <summary>
		/// Asks the active-view service on every access and returns its view only when it is an
		/// OpcUaServerEditorView, otherwise null. Handlers that need the view more than once copy
		/// it into a local first.
		/// </summary>
		private IView GetActiveView()
		{
			IDlcManager dlcManager = base.WorkingContext?.DlcManager;
			IDlc dlc = dlcManager?.Load("Siemens.Automation.FrameApplication.ActiveViewService") as IDlc;
			IActiveView activeView = dlc as IActiveView;
			if (!IsOpcUaEditorView(activeView?.ActiveView))
			{
				return null;
			}
			if (activeView == null)
			{
				return null;
			}
			return activeView.ActiveView;
		}

		/// <summary>
		/// True only when the parent of the view frame's control contains the focus; any null step
		/// in the chain yields false.
		/// </summary>
		private bool HasFocus()
		{
			return ((ActiveView?.ViewFrame)?.FrameControl?.Parent)?.ContainsFocus ?? false;
		}

		/// <summary>
		/// Loaded by name through the DLC manager, whereas PostAttach obtains its processor through
		/// DlcResolver. A failed cast gives null, which the export handlers treat as "do nothing".
		/// </summary>
		private ICommandProcessor LoadCommandProcessor()
		{
			return base.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
		}

		/// <summary>
		/// The fields are set before base.PostAttach, with m_Handler created last. If the OPC UA
		/// service DLC provides no IOpcUaService, the business-logic helper stays null and is still
		/// passed to the export service.
		/// </summary>
		protected override void PostAttach()
		{
			IServiceProvider serviceProvider = base.WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
			m_OpcUaService = serviceProvider?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			m_BlCommandHelper = m_OpcUaService?.ServiceFactory.GetService<ICommandHelper>();
			ICommandProcessor commandProcessor = base.WorkingContext.DlcResolver.Get<ICommandProcessor>();
			m_UiCommandHelper = new CommandHelper(commandProcessor);
			m_ListNodeFactoryService = m_OpcUaService?.ServiceFactory.GetService<IListNodeFactoryService>();
			m_Handler = CreateCommandTargetAggregator();
			base.PostAttach();
		}

		/// <summary>
		/// Clears only m_OpcUaService; the aggregator and helpers stay assigned.
		/// </summary>
		protected override void PreDetach()
		{
			m_OpcUaService = null;
			base.PreDetach();
		}

		/// <summary>
		/// Null until PostAttach, so any forwarded ICommandTarget call made earlier would throw a
		/// NullReferenceException.
		/// </summary>
		private CommandTargetAggregator m_Handler;

		private IOpcUaService m_OpcUaService;

		/// <summary>
		/// Business-logic helper taken from the OPC UA service factory and passed to every
		/// ExportServerInterfaceService instance.
		/// </summary>
		private ICommandHelper m_BlCommandHelper;

		private ICommandHelper m_UiCommandHelper;

		private const string s_ServerInterfaceDlc = "Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.Controller.ServerInterfaceEditorDomainLogic";

		private IListNodeFactoryService m_ListNodeFactoryService;
	}
}
