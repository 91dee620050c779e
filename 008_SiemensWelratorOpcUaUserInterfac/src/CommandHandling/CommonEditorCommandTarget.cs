/*
 * Provides a command target for the OPC UA editor that forwards every ICommandTarget call to a
 * CommandTargetAggregator built by a subclass, plus helpers that read the active view's grid,
 * selection and domain logic. PostAttach resolves the OPC UA service, two command helpers and the
 * list node factory before it calls CreateCommandTargetAggregator, so the subclass factory can
 * already use those fields. The helpers reach the view through ActiveView, which is null unless
 * IsCorrectView accepts the frame's current view, so they mostly fall back to null, -1, false or
 * "empty" when another editor is active. The derived logic class adds refresh, expand/collapse and
 * export handlers with their UI-state checks, and a test for a reference namespace configuration.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Extensions;

using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls.Grid;

using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Services;

using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.View;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.View;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{


    /// <summary>
    /// This abstract class handles the commands and command handling 
    /// </summary>
    internal abstract class CommonServerEditorCommandTarget : DlcBase, ICommandTarget
    {
        /// <summary>
        /// Set in PostAttach from CreateCommandTargetAggregator. The public ICommandTarget members
        /// dereference it without a null check, so they need PostAttach to have run and to have
        /// produced a non-null aggregator.
        /// </summary>
        protected CommandTargetAggregator m_Handler;
        /// <summary>
        /// Resolved in PostAttach from the OPC UA service DLC. It is null if that DLC does not
        /// expose IOpcUaService, and PreDetach sets it back to null.
        /// </summary>
        protected IOpcUaService m_OpcUaService;
        /// <summary>
        /// Business-logic command helper taken from the OPC UA service factory.
        /// ExportOpcUaDescription hands it to the export service.
        /// </summary>
        protected ICommandHelper m_BlCommandHelper;
        /// <summary>
        /// UI command helper built around the command processor resolved in PostAttach.
        /// </summary>
        protected ICommandHelper m_UiCommandHelper;
        /// <summary>
        /// Taken from the same service factory, so it stays null whenever m_OpcUaService could not
        /// be resolved.
        /// </summary>
        protected IListNodeFactoryService m_ListNodeFactoryService;

        /// <summary>
        /// Creates an aggregator with the UI related commands
        /// All sub classes must implement this method
        /// </summary>
        protected abstract CommandTargetAggregator CreateCommandTargetAggregator();

        /// <summary>
        /// GetActiveView passes the frame's active view here, possibly null. A false result makes
        /// ActiveView null, which disables every helper below.
        /// </summary>
        protected abstract bool IsCorrectView(IView activeView);

        /// <summary>
        /// Supplies the id that GetConfigurationObject looks up. A null or empty id makes that
        /// lookup return null.
        /// </summary>
        protected abstract string GetConfigurationId();

        /// <summary>
        /// This and the following ICommandTarget members hand the call unchanged to m_Handler.
        /// </summary>
        public string CreateMacro(ICommand command)
        {
            return m_Handler.CreateMacro(command);
        }

        public CommandResult Execute(ICommand command)
        {
            return m_Handler.Execute(command);
        }

        /// <summary>
        /// Provides the simple, detailed and tooltip text for the command.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="simpleDescription"></param>
        /// <param name="detailedDescription"></param>
        /// <param name="tooltipText"></param>
        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            m_Handler.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return m_Handler.GetUndoBehavior(command);
        }

        /// <summary>
        /// Checks whether the combination of the logic and ui command target are responsible for the command.
        /// </summary>
        /// <param name="command"> The command to check</param>
        /// <returns>true if the target is responsible for the command.</returns>
        public bool IsResponsible(ICommand command)
        {
            return m_Handler.IsResponsible(command);
        }

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            return m_Handler.UpdateCommandUI(command, updateUi);
        }

        protected override void PostAttach()
        {
            // The DLC is loaded by id, and its IOpcUaService is obtained through IServiceProvider.
            // If the DLC is not a service provider, the service is null instead of throwing.
            var dlc = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            m_OpcUaService = (dlc as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            // The null-conditional chain leaves the helper null when the service is missing, so
            // attaching still completes.
            m_BlCommandHelper = m_OpcUaService?.ServiceFactory.GetService<ICommandHelper>();
            var commandProcessor = WorkingContext.DlcResolver.Get<ICommandProcessor>();
            m_UiCommandHelper = new CommandHelper(commandProcessor);
            m_ListNodeFactoryService = m_OpcUaService?.ServiceFactory.GetService<IListNodeFactoryService>();

            // Called after all services are resolved, so the subclass's aggregator factory can
            // read them. It runs before base.PostAttach.
            m_Handler = CreateCommandTargetAggregator();
            base.PostAttach();
        }

        /// <summary>
        /// Only the service reference is released here. The aggregator and helpers keep their
        /// values.
        /// </summary>
        protected override void PreDetach()
        {
            m_OpcUaService = null;
            base.PreDetach();
        }

        /// <summary>
        /// Gets the active OpcUa editor view.
        /// </summary>
        protected IView ActiveView => GetActiveView();

        /// <summary>
        /// Returns the grid row index of the first selected component. The result is -1 when the
        /// view has no grid or browsable collection, or when that component is not an
        /// OpcUaSimaticGridRow. For example, with rows [rowA, rowB] and selection [rowB], the
        /// result is 1. IndexOf also yields -1 if the row is not in the grid body.
        /// </summary>
        protected int GetIndexOfSelectedComponent<T>() where T : class
        {
            var grid = ActiveView?.GetService(typeof(IGrid)) as IGrid;

            if (grid == null)
            {
                return -1;
            }

            // The collection is only checked for presence and is not used further.
            var browsablecollection = ActiveView?.GetService(typeof(IBrowsableCollection)) as IBrowsableCollection;

            if (browsablecollection == null)
            {
                return -1;
            }

            var selectedComponent = GetSelectedComponent<T>() as OpcUaSimaticGridRow;

            if (selectedComponent == null)
            {
                return -1;
            }

            return grid.Body.Rows.IndexOf(selectedComponent);
        }

        /// <summary>
        /// Gets all selected components in the active view.
        /// </summary>
        protected List<T> GetSelectedComponents<T>() where T : class
        {
            // This is null when there is no matching active view or no selection provider. The
            // caller then gets null rather than an empty list.
            var localSelectionProvider = ActiveView?.GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider;
            var selectedComponents = localSelectionProvider?.GetSelectedComponents();

            // Items that are not a T become null entries instead of being dropped, so the list
            // keeps the selection's count and order. With T as a row type, a selection [rowA,
            // folderX] gives [rowA, null].
            return selectedComponents?.Cast<object>().Select(component => component as T).ToList();
        }

        /// <summary>
        /// Gets the first selected component in the active view.
        /// </summary>
        protected T GetSelectedComponent<T>() where T : class
        {
            // A first selected item that is not a T gives null, like the null entries in
            // GetSelectedComponents.
            return GetSelectedComponents<T>()?.FirstOrDefault();
        }

        /// <summary>
        /// If the grid has the focus the first returned menus will be from the grid.
        /// </summary>
        protected bool HasFocus()
        {
            // Tests ContainsFocus on the parent of the view frame's control, so focus anywhere
            // inside that container counts. Any missing link in the chain gives false.
            return ActiveView?.ViewFrame?.FrameControl?.Parent?.ContainsFocus ?? false;
        }

        /// <summary>
        /// Loads the processor by DLC id on each call. It returns null when the loaded DLC is not
        /// an ICommandProcessor.
        /// </summary>
        protected ICommandProcessor LoadCommandProcessor()
        {
            return WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
        }

        /// <summary>
        /// T selects which domain logic service is taken from the active view. The object is then
        /// found by going domain logic, then IServiceFactory, then IObjectFrameNavigationService,
        /// then LookupCoreObject with the configuration id. Any missing step returns null.
        /// </summary>
        protected ICoreObject GetConfigurationObject<T>() where T : class
        {
            var configurationId = GetConfigurationId();

            if (string.IsNullOrEmpty(configurationId))
            {
                return null;
            }

            var domainLogic = GetDomainLogic<T>();

            if (domainLogic == null)
            {
                return null;
            }

            return (domainLogic as IServiceProvider)?.GetService<IServiceFactory>()
                ?.GetService<IObjectFrameNavigationService>()
                ?.LookupCoreObject(configurationId);
        }

        protected T GetDomainLogic<T>() where T : class
        {
            return ActiveView?.GetService(typeof(T)) as T;
        }

        /// <summary>
        /// Determines whether the grid is empty for the given View.
        /// </summary>
        protected bool IsGridEmpty(IView view)
        {
            // A missing view, grid, body or grid data counts as empty. Commands gated on
            // !IsGridEmpty therefore stay disabled in those cases.
            var grid = view?.GetService(typeof(IGrid)) as IGrid;
            var collection = grid?.Body?.GridData;

            if (collection == null)
            {
                return true;
            }

            if (collection.GetRowCount() == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the active view, if it is the view supported by this object.
        /// </summary>
        /// <returns>The active view, if it is the right type. Null otherwise.</returns>
        private IView GetActiveView()
        {
            // The active view service is loaded on each access, so ActiveView reflects the view
            // that is current now, not one cached at attach time.
            var activeViewService = WorkingContext?.DlcManager?.Load("Siemens.Automation.FrameApplication.ActiveViewService") as IActiveView;

            // IsCorrectView also receives null when the service or its active view is missing.
            if (!IsCorrectView(activeViewService?.ActiveView))
            {
                return null;
            }

            return activeViewService?.ActiveView;
        }

        public void Dispose()
        {
        }
    }


    /// <summary>
    /// This class is the base class for the CommonServerEdtior command handling logic for opcua. 
    /// </summary>
    internal class CommonServerEdtitorCommandHandlingLogic : CommonServerEditorCommandTarget
    {
        /// <summary>
        /// Refresh the grid.
        /// This will remove nonused references from the grid.
        /// </summary>
        protected CommandResult RefreshGrid(ICommand command)
        {
            (ActiveView?.GetService(typeof(IWelratorInterfaceEditorDomainLogic)) as IWelratorInterfaceEditorDomainLogic)?.RefreshWelratorInterface();

            // Reports Ok even when no view or domain logic was found, because the refresh call
            // above is null-conditional.
            return new CommandResult(CommandReturnCodes.Ok);
        }

        /// <summary>
        /// Disable if Grid is empty.
        /// </summary>
        protected bool RefreshGridUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = true;
            // Enabled only while the editor area holds focus and its grid has at least one row.
            updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);

            return true;
        }

        /// <summary>
        /// Toggles all rows according to the IsCollapsed flag kept on the grid content, not the
        /// rows' actual state. If IsCollapsed is false, the call collapses every row and sets the
        /// flag to true; the next call expands them again.
        /// </summary>
        protected CommandResult ExpandCollapseGrid(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);
            var activeView = ActiveView;

            if (activeView == null)
            {
                return result;
            }

            var grid = activeView.GetService(typeof(IGrid)) as IGrid;
            // The content must be an OpcUaSimaticGrid. Otherwise the command does nothing and
            // still reports Ok.
            var content = activeView.GetService(typeof(IBrowsable)) as OpcUaSimaticGrid;

            if (grid == null || content == null)
            {
                return result;
            }

            if (content.IsCollapsed)
            {
                grid.Body.ExpandAllRows();
                content.IsCollapsed = false;
            }
            else 
            {
                grid.Body.CollapseAllRows();
                content.IsCollapsed = true;
            }

            return result;
        }

        protected bool ExpandCollapseGridUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            // Uses the same focus and non-empty-grid condition as RefreshGridUi.
            updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);

            return true;
        }

        /// <summary>
        /// The processor is used only to create the command object. That command, carrying the
        /// configuration object as its single command object, goes straight to
        /// ExportServerInterfaceService rather than through the processor. A missing processor or
        /// configuration object returns Ok without exporting.
        /// </summary>
        protected CommandResult ExportOpcUaDescription(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);
            var commandProcessor = LoadCommandProcessor();

            if (commandProcessor == null)
            {
                return result;
            }

            var configurationObject = GetConfigurationObject<IWelratorInterfaceEditorDomainLogic>();

            if (configurationObject == null)
            {
                return result;
            }

            var command_import = commandProcessor.CreateCommand("Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile");

            command_import.CommandObjects = new List<object>
            {
                configurationObject
            };

            // A new export service is built for each export from the working context and the
            // business-logic helper.
            var exportService = new ExportServerInterfaceService(WorkingContext, m_BlCommandHelper);

            return exportService.ExportServerInterfaceFile(command_import);
        }

        protected bool ExportOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Always visible. Only the enabled state depends on focus and grid content.
            updateUi.Visible = true;

            updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView);

            return true;
        }

        /// <summary>
        /// Not implemented in the base class.
        /// </summary>
        protected override CommandTargetAggregator CreateCommandTargetAggregator()
        {
            // Subclasses override this to provide the aggregator that PostAttach stores in
            // m_Handler.
            return null;
        }

        protected override bool IsCorrectView(IView activeView)
        {
            // Accepts instances of this editor view type and types derived from it. A null view
            // gives false.
            return activeView is OpcUaWelratorEditorView;
        }

        protected override string GetConfigurationId()
        {
            // Falls back to an empty string, not null, when no domain logic is found.
            // GetConfigurationObject treats that as no configuration.
            return GetDomainLogic<IWelratorInterfaceEditorDomainLogic>()?.ConfigurationObjectId ?? string.Empty;
        }

        /// <summary>
        /// Looks up the configuration's core object through the service factory resolved in
        /// PostAttach, not through the view's domain logic. It returns true only when the object's
        /// subtype equals "OpcUa.ReferenceNamespace". A missing object or an empty subtype gives
        /// false.
        /// </summary>
        protected bool IsReferenceView()
        {
            var configurationId = GetConfigurationId();
            var coreObject = m_OpcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(configurationId);
            var grendererId = coreObject?.GetSubType();

            if (string.IsNullOrEmpty(grendererId))
            {
                return false;
            }

            return grendererId == "OpcUa.ReferenceNamespace";
        }
    }
}
