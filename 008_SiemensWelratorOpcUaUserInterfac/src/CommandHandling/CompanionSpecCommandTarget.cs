/*
 * Connects the companion-specification editor's command ids to their handlers and enable-state
 * callbacks through the aggregator built at the end. Each handler looks up its services from the
 * active view when it runs. A missing view or service usually ends the command early instead of
 * throwing. Import asks for confirmation if the grid already has data, then shows a file dialog,
 * and runs under a progress window whose cancel state is passed to the import. Delete forwards
 * only selected local data to the domain logic, tagged as a companion-specification deletion.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using System;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{
    internal class CompanionSpecCommandTarget : CommonServerEdtitorCommandHandlingLogic
    {
        /// <summary>
        /// Built from the full type name, so the id changes if the class is renamed or moved to
        /// another namespace.
        /// </summary>
        public static string DlcId => $"{typeof(CompanionSpecCommandTarget).FullName}";

        /// <summary>
        /// Returns Done on every path: when there is no view, no working context or no consistency
        /// check service, and after the check has run.
        /// </summary>
        private CommandResult ConsistencyCheck(ICommand command)
        {
            CommandResult result = new CommandResult(CommandReturnCodes.Done);
            IView view = ActiveView;
            if (view is null) return result;
            IWorkingContext workingContext = view.GetService<IWorkingContext>();
            if (workingContext is null) return result;

            // The using declaration keeps the progress window open until the method returns, so it
            // spans the RunConsistencyCheck call below.
            using var progressWindow = new ProgressWindow.ProgressWindow();
            progressWindow.Init(
                workingContext,
                MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckCaption),
                MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckDescriptionText),
                MultiLingual.Load(() => Resources.ProgressWindow.ConsistencyCheckProgressText),
                ProgressService.ProgressType.Progress,
                1,
                false);
            progressWindow.Begin();

            ISimaticConsistencyCheckService consistencyCheckService = view.GetService<ISimaticConsistencyCheckService>();
            consistencyCheckService?.RunConsistencyCheck();

            return result;
        }

        private bool ConsistencyCheckUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Set to false first so the command stays disabled if any of the following checks
            // throws.
            updateUi.Enabled = false;
            // Enabled only when the editor has focus, the active grid is not empty and the view is
            // not a reference view.
            updateUi.Enabled = HasFocus() && !IsGridEmpty(ActiveView) && !IsReferenceView();
            return true;
        }

        private CommandResult ImportOpcUaDescription(ICommand command)
        {
            // Data already in the grid would be overwritten, so the user is asked first; answering
            // No returns Cancel before the file dialog opens.
            if (!IsGridEmpty(ActiveView))
            {
                var messageExecuter = new FeedbackDisplayer(WorkingContext, feedbackContext: null);
                if (messageExecuter.LogMessage("ServerInterfaceOverwrite", null, DisplayStrategy.LogAndShowNow, "ServerInterfaceOverwrite_Title").ConfirmationResult == FeedbackService.ConfirmationResult.B001_No)
                {
                    return new CommandResult(CommandReturnCodes.Cancel);
                }
            }
            string importFileName = GetImportFileName();
            var result = new CommandResult(CommandReturnCodes.Failed);

            // An empty path means the dialog was dismissed; Failed is stored on the command and
            // returned.
            if (string.IsNullOrEmpty(importFileName))
            {
                command.CommandResult = result;
                return result;
            }

            IView view = ActiveView;
            IWelratorInterfaceEditorDomainLogic domainLogic;
            RecoverableException ex = null;
            using (var progressWindow = new ProgressWindow.ProgressWindow())
            {
                progressWindow.Init(
                    WorkingContext,
                    MultiLingual.Load(() => Resources.ProgressWindow.ImportCaption),
                    MultiLingual.Load(() => Resources.ProgressWindow.DescriptionImportText),
                    MultiLingual.Load(() => Resources.ProgressWindow.ImportProgressText, MultilingualTextFactory.CreateStringBased(importFileName)),
                    ProgressService.ProgressType.Progress,
                    1,
                    true);
                progressWindow.Begin();
                // Progress is shown before the service lookup, so the window appears even if the
                // view offers no domain logic.
                domainLogic = view?.GetService(typeof(IWelratorInterfaceEditorDomainLogic)) as IWelratorInterfaceEditorDomainLogic;

                // The import receives the window's Cancelable so it can react to a cancel request.
                // A null ex covers both a successful import and a missing domain logic service, so
                // a missing service also reports Done.
                ex = domainLogic?.ImportServerInterface(importFileName, progressWindow.Cancelable);
                if (ex == null)
                {
                    // Returning inside the using block still disposes the progress window. Only
                    // this path writes the result to command.CommandResult.
                    return command.CommandResult = new CommandResult(CommandReturnCodes.Done);
                }
            }

            // Failed carries the import's exception. Unlike the success path, it is returned
            // without being stored on the command.
            result = new CommandResult(CommandReturnCodes.Failed, null, ex);
            return result;
        }

        private bool ImportOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            // Unlike the consistency check, import is allowed on an empty grid. It is blocked in
            // reference projects and reference views.
            updateUi.Enabled = HasFocus() && !Welrator.OpcUa.BusinessLogic.Services.ReferenceProjectService.IsReferenceProject(WorkingContext) && !IsReferenceView();
            return true;
        }

        private CommandResult Delete(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Done);
            if (command is null) return result;
            
            IView view = ActiveView;
            if (view is null) return result;

            var gridSelection = new WelratorGridSelectionEvaluator(view.GetService<IGrid>());
            // Selections without local data return Done and leave command.CommandResult untouched.
            if (!gridSelection.IsLocalDataSelected)
            {
                // no local data selected, nothing to delete here.
                return result;
            }

            // Marks the request so the shared replace logic knows it came from the
            // companion-specification editor.
            command.Arguments.Add("IsCompanionSpecification", true.ToString());

            IWelratorInterfaceEditorDomainLogic domainLogic = view.GetService<IWelratorInterfaceEditorDomainLogic>();
            // Deletion is expressed as replacing the selected local data with an empty string.
            domainLogic?.ReplaceLocalData(command, string.Empty);

            return command.CommandResult = result;
        }

        private bool DeleteUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Always enabled; the Delete handler decides whether anything is actually removed.
            updateUi.Enabled = true;
            return true;
        }

        private string GetImportFileName()
        {
            var importDlg = new ImportOpenDialog(WorkingContext, ImportOpenDialog.DialogType.Import)
            {
                Filter = new MultiLanguageString(nameof(Welrator.OpcUa.Resources.ImportDialog.ImportFileFilter), typeof(Welrator.OpcUa.Resources.ImportDialog)).ToString()
            };
            // Any result other than OK yields an empty string, which ImportOpcUaDescription
            // reports as Failed.
            if (importDlg.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            return importDlg.ImportedFilePath;
        }

        /// <summary>
        /// Delete is registered under the application-wide Application.Delete id, so the shared
        /// delete command maps to this class's handler. The other entries use editor-specific ids.
        /// </summary>
        protected override CommandTargetAggregator CreateCommandTargetAggregator() =>
            new CommandTargetAggregator(new CommandTarget.SometimesEnabled("Application.Delete",
                Delete, DeleteUi, null, null))
            {
                new CommandTarget.SometimesEnabled("OpcUaCompanionSpecEditor.ExportOpcUaDescription", ExportOpcUaDescription, ExportOpcUaDescriptionUi, null, null),
                new CommandTarget.SometimesEnabled("OpcUaCompanionSpecEditor.ConsistencyCheck", ConsistencyCheck, ConsistencyCheckUi, null, null),
                new CommandTarget.SometimesEnabled("OpcUaCompanionSpecEditor.ImportOpcUaDescription", ImportOpcUaDescription, ImportOpcUaDescriptionUi, null, null),
                new CommandTarget.SometimesEnabled("OpcUaCompanionSpecEditor.RefreshGrid", RefreshGrid, RefreshGridUi, null, null),
                new CommandTarget.SometimesEnabled("OpcUaCompanionSpecEditor.ExpandCollapseServerInterfaceGrid", ExpandCollapseGrid, ExpandCollapseGridUi, null, null)
            };
    }
}
