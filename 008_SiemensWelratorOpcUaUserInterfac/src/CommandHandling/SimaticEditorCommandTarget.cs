/*
 * Routes editor commands for the Simatic interface grid to private handler pairs: one method runs
 * the command and one sets its enabled state. CreateCommandTargetAggregator binds each command id
 * string to such a pair. Run handlers read ActiveView, fetch services from it (the grid, the
 * editor domain logic, the consistency check service) and act through them. Every run handler
 * returns a CommandResult with DoneAutoSave, including when it exits early. Enable handlers write
 * the state to updateUi.Enabled and look at focus, grid content and the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Abstraction;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.UiBehavior.Grid;
using Siemens.Automation.UI.Controls.UiBehavior.Grid.Row;
using Siemens.Welrator.OpcUa.Bl;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using static Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommandTarget;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{
    internal class SimaticEditorCommandTarget : CommonServerEdtitorCommandHandlingLogic
    {
        /// <summary>
        /// Equals this class's namespace plus its class name, as a fixed string.
        /// </summary>
        public static string DlcId => "Siemens.Welrator.OpcUa.UserInterface.CommandHandling.SimaticEditorCommandTarget";

        /// <summary>
        /// Holds the fully qualified name of the editor's domain-logic controller class as a
        /// string.
        /// </summary>
        private const string s_SimaticInterfaceDlc = "Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller.SimaticInterfaceEditorDomainLogic";

        #region consistency check

        /// <summary>
        /// Returns DoneAutoSave on every path, so exiting early for a missing view or
        /// IWorkingContext still reports success. The consistency check runs only when both are
        /// present.
        /// </summary>
        private CommandResult ConsistencyCheck(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            var view = ActiveView;
            if (view == null)
            {
                return ret;
            }
            var workingContext = view.GetService<IWorkingContext>();
            if (workingContext == null)
            {
                return ret;
            }

            // The using block keeps the progress window open while the check runs and disposes it
            // as soon as RunConsistencyCheck returns or throws.
            using (var window = new ProgressWindow.ProgressWindow())
            {
                window.Init(workingContext,
                    MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckCaption),
                    MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckDescriptionText),
                    MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckProgressText),
                    ProgressService.ProgressType.SimaticConsistencyCheck);
                // Begin is called before the check starts so progress is on screen while it runs.
                // If the view has no ISimaticConsistencyCheckService, the window opens and closes
                // with no check run.
                window.Begin();

                var consistencyCheckService = view.GetService<ISimaticConsistencyCheckService>();
                consistencyCheckService?.RunConsistencyCheck();
            }

            return ret;

        }

        /// <summary>
        /// The command is enabled only when three things hold: the editor has focus, the active
        /// view's grid has rows, and the view is not a reference view. The return value is always
        /// true; the decision travels in updateUi.
        /// </summary>
        private bool ConsistencyCheckUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView) && !IsReferenceView();
            return true;
        }
        #endregion

        #region Insert new row

        /// <summary>
        /// Builds one new UaDataSimaticNode and hands it to the drag-drop provider. The provider
        /// places it in the grid relative to the selected row.
        /// </summary>
        private CommandResult InsertNewRow(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            // check what is gui focus. 
            var view = ActiveView;
            var grid = view?.GetService(typeof(IGrid)) as IGrid;
            if (grid == null)
            {
                return ret;
            }

            // Create New UaDataSimaticNode
            var serviceFactory = m_OpcUaService.ServiceFactory;

            var selectedComponent = GetSelectedComponent<OpcUaSimaticGridRow>();
            // The new node takes the data node of the selected row's parent row. With no
            // selection, or a top-level selection whose Parent is not an OpcUaSimaticGridRow, this
            // is null and the node gets a null parent data node.
            var parent = selectedComponent?.Parent as OpcUaSimaticGridRow;
            var x = new UaDataSimaticNode(null, serviceFactory, GetConfigurationId(), parent?.DataNode);
            var newUaDataSimaticNodes = new List<UaDataSimaticNode> { x };
            // ActiveView was non-null when the grid was fetched, and the null-forgiving operator
            // relies on that.
            IOpcUaWelratorEditorDragDropDataProvider singleOpcUaDescriptionDragDropDataProvider = new OpcUaSimaticEditorDragDropDataProvider(ActiveView!);

            singleOpcUaDescriptionDragDropDataProvider.InsertNodes(newUaDataSimaticNodes, grid, selectedComponent);

            return ret;
        }

        private bool InsertNewRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = HasFocus();
            return true;
        }

        #endregion

        #region Add new Child node

        /// <summary>
        /// Builds the node exactly as InsertNewRow does, including the parent data node taken from
        /// the selection's parent row. It differs only in calling AddNodes instead of InsertNodes.
        /// </summary>
        private CommandResult AddNewRow(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            // check what is gui focus. 
            var view = ActiveView;
            var grid = view?.GetService(typeof(IGrid)) as IGrid;
            if (grid == null)
            {
                return ret;
            }

            // Create New UaDataSimaticNode
            var serviceFactory = m_OpcUaService.ServiceFactory;

            var selectedComponent = GetSelectedComponent<OpcUaSimaticGridRow>();
            var parent = selectedComponent?.Parent as OpcUaSimaticGridRow;
            var x = new UaDataSimaticNode(null, serviceFactory, GetConfigurationId(), parent?.DataNode);
            var newUaDataSimaticNodes = new List<UaDataSimaticNode> { x };
            IOpcUaWelratorEditorDragDropDataProvider singleOpcUaDescriptionDragDropDataProvider = new OpcUaSimaticEditorDragDropDataProvider(ActiveView!);

            singleOpcUaDescriptionDragDropDataProvider.AddNodes(newUaDataSimaticNodes, grid, selectedComponent);

            return ret;
        }

        private bool AddNewRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = HasFocus();
            return true;
        }

        #endregion

        #region Delete row

        /// <summary>
        /// Takes one of two paths, chosen by what the grid selection evaluator reports.
        /// </summary>
        private CommandResult Delete(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            if (command == null)
            {
                return ret;
            }

            var view = ActiveView;
            if (view == null)
            {
                return ret;
            }

            var selectionEvaluator = new WelratorGridSelectionEvaluator(view.GetService<IGrid>());
            var domainLogic = view.GetService<IWelratorInterfaceEditorDomainLogic>();

            // When local data is selected, nothing is deleted. Instead the argument
            // IsCompanionSpecification is set to "False" (the text of false.ToString()) and
            // ReplaceLocalData is called with an empty string.
            if (selectionEvaluator.IsLocalDataSelected)
            {
                command.Arguments.Add("IsCompanionSpecification", false.ToString());
                domainLogic?.ReplaceLocalData(command, string.Empty);

                return ret;
            }

            try
            {
                // Passes all selected rows, not only the first. An InvalidCastException from the
                // row lookup or the deletion is swallowed, and the command still completes with
                // DoneAutoSave.
                domainLogic!.DeleteRows(GetSelectedComponents<OpcUaSimaticGridRow>());
            }
            catch (InvalidCastException)
            {
                // nothing
            }

            // Only this path stores the result on command.CommandResult. The earlier returns hand
            // back the result without setting it.
            return command.CommandResult = ret;
        }

        /// <summary>
        /// Starts disabled and returns the final enabled state. Selected local data always enables
        /// it. Otherwise domain logic decides from the single selected row through CanDeleteRow. A
        /// cast failure keeps it disabled.
        /// </summary>
        private bool DeleteUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            var view = ActiveView;
            if (command == null || view == null)
            {
                return updateUi.Enabled;
            }

            var selectionEvaluator = new WelratorGridSelectionEvaluator(view.GetService<IGrid>());
            var domainLogic = view.GetService<IWelratorInterfaceEditorDomainLogic>();

            if (selectionEvaluator.IsLocalDataSelected)
            {
                updateUi.Enabled = true;
                return updateUi.Enabled;
            }

            try
            {
                var selectedComponent = GetSelectedComponent<OpcUaSimaticGridRow>();
                updateUi.Enabled = domainLogic!.CanDeleteRow(selectedComponent!);
            }
            catch (InvalidCastException)
            {
                updateUi.Enabled = false;
            }

            return updateUi.Enabled;
        }

        /// <summary>
        /// Deletes nothing. When the command is not null, it only stores a DoneAutoSave result on
        /// it. Its enable handler always reports enabled.
        /// </summary>
        private CommandResult DeleteRow(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            if (command == null)
            {
                return ret;
            }

            return command.CommandResult = ret;
        }

        private bool DeleteRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = true;
            return true;
        }

        #endregion

        #region Paste

        /// <summary>
        /// Does nothing and returns DoneAutoSave. PasteRowUi keeps the command disabled, so the UI
        /// does not offer it.
        /// </summary>
        private CommandResult PasteRow(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);

            return ret;
        }

        private bool PasteRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            return true;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Copy follows the same pattern as paste: the handler does nothing and the command is
        /// always disabled.
        /// </summary>
        private CommandResult Copy(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);

            return ret;
        }

        private bool CopyUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            return true;
        }

        #endregion

        #region Cut

        /// <summary>
        /// Cut does nothing, and CutUi always disables it.
        /// </summary>
        private CommandResult Cut(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);

            return ret;
        }

        private bool CutUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            return true;
        }

        #endregion

        #region Application navigator actions

        /// <summary>
        /// Rename from the application navigator is a no-op and is always disabled here.
        /// </summary>
        private CommandResult ApplicationRename(ICommand command)
        {
            var ret = new CommandResult(CommandReturnCodes.DoneAutoSave);
            return ret;
        }

        private bool ApplicationRenameUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            return true;
        }

        #endregion

        /// <summary>
        /// Starts from an empty array of inner targets and fills the aggregator through a
        /// collection initializer. Each SometimesEnabled pairs a command id with its run and enable
        /// handlers. "Common.Delete" maps to DeleteRow, while "Application.Delete" maps to the
        /// selection-aware Delete and DeleteUi.
        /// </summary>
        protected override CommandTargetAggregator CreateCommandTargetAggregator()
        {
            var aggregator = new CommandTargetAggregator(Array.Empty<ICommandTarget>())
            {
                // common commands
                new SometimesEnabled("Common.Delete", DeleteRow, DeleteRowUi),
                new SometimesEnabled("Common.Paste", PasteRow, PasteRowUi),
                new SometimesEnabled("Common.Copy", Copy, CopyUi),
                new SometimesEnabled("Common.Cut", Cut, CutUi),

                // application actions
                new SometimesEnabled("Application.Rename", ApplicationRename, ApplicationRenameUi),
                new SometimesEnabled("Application.Delete", Delete, DeleteUi)

                // editor actions
                , new SometimesEnabled("OpcUaSimaticEditor.InsertNewRow", InsertNewRow, InsertNewRowUi)
                 , new SometimesEnabled("OpcUaSimaticEditor.AddNewRow", AddNewRow, AddNewRowUi),
                 new SometimesEnabled("OpcUaSimaticEditor.ExportOpcUaDescription", ExportOpcUaDescription, ExportOpcUaDescriptionUi)
                , new SometimesEnabled("OpcUaSimaticEditor.ConsistencyCheck", ConsistencyCheck, ConsistencyCheckUi),
                new SometimesEnabled("OpcUaSimaticEditor.RefreshGrid", RefreshGrid, RefreshGridUi),
                new SometimesEnabled("OpcUaSimaticEditor.ExpandCollapseServerInterfaceGrid", ExpandCollapseGrid, ExpandCollapseGridUi),
            };
            // The caller receives the filled aggregator, which dispatches each command id to its
            // registered handlers.
            return aggregator;
        }
    }
}
