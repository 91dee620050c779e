/*
 * Opens editors in response to "Tech.Editor." commands and to global search hits, and keeps at
 * most one editor per core object and command ID in m_Editors. Execute rewrites a search hit into
 * a configuration-open command with a GotoPropertyName argument, checks CanOpen, then reuses a
 * matching editor or builds a new one from the IEditorInfo provided by the object's
 * subtype-specific service. CanOpen rejects invalid or TRef objects, reports missing installed
 * products, and refuses certain PLC environments or target families with a logged message. Each
 * editor is dropped from the list when its Closed event fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ReleaseManagement;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.GlobalSearch;
using Siemens.Welrator.Tech.TmBase.Common;
using Siemens.Welrator.Tech.TmBase.Utilities;
using Siemens.Welrator.Tech.TechModules.Resources;
using Siemens.Automation.SearchReplace.UI.Navigation;
using MultiLanguageString = Siemens.Automation.Basics.MultiLanguageString;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
    /// <summary>
    /// DLC which controls the opening and closing of editors.
    /// </summary>
    public class EditorController : AbstractDlc, ICommandTarget
    {
        #region ctor, dtor

        /// <summary>
        /// The list is created on attach and cleared on detach; clearing only drops references and
        /// does not close any open editor.
        /// </summary>
        protected override void OnPostAttach()
        {
            m_Editors = new List<Editor>();
        }

        protected override void OnPreDetach()
        {
            m_Editors.Clear();
        }
        #endregion

        /// <summary>
        /// Returns if this Dlc can execute a certain command.
        /// Is used for the Command handling mechanism
        /// </summary>
        /// <param name="command">Command to check if responsible</param>
        /// <returns>True if Command is handled by this Dlc</returns>
        public bool IsResponsible(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }
            // Accepts every command ID starting with "Tech.Editor." plus any command that
            // NavigateToSearchHitCommandData recognises.
            return command.CommandID.StartsWith("Tech.Editor.") || NavigateToSearchHitCommandData.IsResponsible(command);
        }

        /// <summary>
        /// Updates UI state for all registered UI commands. It will be called once per idle time for all commands mapped to the UI if the user did not cancel the previous UI state update processing.
        /// </summary>
        /// <param name="command">The command to be updated.</param>
        /// <param name="updateUi">The UI state object.</param>
        /// <returns>True if the command is enabled.</returns>
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (updateUi == null)
            {
                throw new ArgumentNullException("updateUi");
            }
            var coreObject = command.GetSingleCommandObject<ICoreObject>();
            // Enabled only for a valid object; a read-only object additionally needs a
            // configuration or diagnostics open, so Tech.Editor.Commissioning.Open on a read-only
            // object is disabled. The return value equals Enabled.
            updateUi.Enabled = coreObject.IsObjectValid() && (!coreObject.IsReadOnly || IsSupportedInReadOnlyMode(command));
            return updateUi.Enabled;
        }

        private static bool IsSupportedInReadOnlyMode(ICommand command)
        {
            return command.CommandID == "Tech.Editor.Configuration.Open" ||
                   command.CommandID == "Tech.Editor.Diagnostics.Open";
        }

        /// <summary>
        /// Executes command according to the logic of this Dlc.
        /// </summary>
        /// <param name="command">Command to be executed</param>
        public CommandResult Execute(ICommand command)
        {
            // An invalid object makes the command fail before any editor work.
            var coreObject = command.GetSingleCommandObject<ICoreObject>();
            if (!coreObject.IsObjectValid())
            {
                return new CommandResult(CommandReturnCodes.Failed);
            }
            
            // Needed for Global Search, which wants to go to the property dialog
            ICommand commandForSearch = null;

            if (NavigateToSearchHitCommandData.IsResponsible(command))
            {
                //Incoming command is the Global Search command
                NavigateToSearchHitCommandData searchCommandData = NavigateToSearchHitCommandData.Parse(command);
                //We then assume that the field name matches the property that we want to show:
                //i.e. "CM_P" for the constant mixer's parameter p.
                //Prefix "TO" shows, that the hit was found in the tech object itself,
                //otherwise the hit was found in an instance DB.
                var propertyName = searchCommandData.MatchedDocumentFieldName;
                // For a field name "TO:CM_P" the prefix is cut off and the editor opens focused on
                // "CM_P"; for a name without the prefix the editor opens and the original search
                // command then opens the properties dialog.
                if (propertyName.StartsWith("TO:"))
                {
                    propertyName = propertyName.Substring(3);
                }
                else
                {
                    //This command will be executed after the tech object etitor has been launched.
                    commandForSearch = command;
                }
                command = CreateGoToCommand(coreObject, propertyName);
            }


            // If CanOpen refuses, the result is still Successful; the user is told through
            // CanOpen's own messages, and the properties dialog for a search hit is not shown.
            if (CanOpen(coreObject, command.CommandID))
            {
                OpenEditor(coreObject, command);
                if (commandForSearch != null)
                {
                    return SplSearchCommandHandler.ShowSplPropertiesDialog(commandForSearch);
                }
            }
            return new CommandResult(CommandReturnCodes.Successful);
        }

        /// <summary>
        /// Always builds a configuration-open command for the same object; Editor.Show reads the
        /// GotoPropertyName argument added here.
        /// </summary>
        private ICommand CreateGoToCommand(ICoreObject coreObject, string propertyName)
        {
                var result = CommandProcessor.CreateCommand("Tech.Editor.Configuration.Open", new object[] { coreObject });
                result.Arguments.Add("GotoPropertyName", propertyName);
                return result;
        }

        private void OpenEditor(ICoreObject coreObject, ICommand command)
        {
            // Does nothing when no editor exists and none could be created.
            Editor editor = FindExistingEditor(coreObject, command) ?? CreateEditor(coreObject, command);
            if (editor == null)
            {
                return;
            }
            editor.Show(command.Arguments);
        }

        private Editor FindExistingEditor(ICoreObject coreObject, ICommand command)
        {
            // Matches the core object by reference together with the command ID, so one object can
            // have configuration, commissioning and diagnostics editors open at the same time.
            return m_Editors.FirstOrDefault(e => e.CoreObject == coreObject && e.Name == command.CommandID);
        }

        private Editor CreateEditor(ICoreObject coreObject, ICommand command)
        {
            // Returns null when no editor info is available or the view manager yields no frame
            // group. For a read-only object opened with a read-only capable command, a different
            // view manager obtained from the loaded one creates the frame group.
            IEditorInfo editorInfo = CreateEditorInfo(coreObject, command.CommandID);
            if (editorInfo != null)
            {
                var viewManager = (Automation.FrameApplication.IViewManager)WorkingContext.DlcManager.Load("Siemens.Automation.FrameApplication.ViewManager");
                if (coreObject.IsReadOnly && IsSupportedInReadOnlyMode(command))
                {
                    viewManager = viewManager.GetViewManagerForOnlineReadonlyAwareEditorsV14Hack();
                }
                IEditorFrameGroup editorFrameGroup = viewManager.CreateEditorFrameGroup();
                if (editorFrameGroup != null)
                {
                    var editor = new Editor(editorInfo, editorFrameGroup, command);
                    OnEditorCreated(editor);
                    return editor;
                }
            }
            return null;
        }

        private void OnEditorCreated(Editor editor)
        {
            // Registering before Show means a second open command for the same object and ID finds
            // this editor instead of creating another.
            m_Editors.Add(editor);
            editor.Closed += OnEditorClosed;
        }

        private void OnEditorClosed(object sender, EventArgs eventArgs)
        {
            // The sender is always the Editor raising Closed, so the cast holds; the handler is
            // removed before the editor leaves the list.
            var editor = (Editor) sender;
            editor.Closed -= OnEditorClosed;
            m_Editors.Remove(editor);
        }

        private IEditorInfo CreateEditorInfo(ICoreObject coreObject, string commandID)
        {
            // Gives null when the object has no subtype-specific service or that service offers no
            // IEditorInfoProvider; the provider itself may also return null.
            IServiceProvider techModuleLogic = coreObject.LoadSubtypeSpecificService(WorkingContext);
            if (techModuleLogic != null)
            {
                var editorInfoProvider = techModuleLogic.GetService(typeof(IEditorInfoProvider)) as IEditorInfoProvider;
                if (editorInfoProvider != null)
                {
                    return editorInfoProvider.CreateEditorInfo(commandID, coreObject);
                }
            }
            return null;
        }

        private bool CanOpen(ICoreObject coreObject, string commandId)
        {
            // Checks run in order: object validity, installed products, then PLC environment and
            // target family; the first failure returns false.
            if (!coreObject.IsObjectValid() || coreObject.IsTRef)
            {
                return false;
            }
            
            IFeedbackContext context = FeedbackService.DefaultContext;
            // The feedback service by default has shallDisplayMessageBox = false.
            // But we think, PCS 7 missing product features is something to display which wouldn't hurt 
            IReleaseManagementService releaseManager = (IReleaseManagementService) WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService");
            ICoreObject targetCoreObject = coreObject.GetTarget();
            // For missing products, warning message boxes are switched on and silent mode off only
            // for this feedback call, and both settings are restored afterwards so the shared
            // default context keeps its previous state.
            if (!releaseManager.AreProductsInstalled(new[] {targetCoreObject}))
            {
                bool restoreDisplayMsgBox = context.GetShallDisplayMessageBox(MessageClass.Warning);
                context.SetShallDisplayMessageBox(MessageClass.Warning, true);
                bool restoreSilentMode = context.SilentMode;
                context.SilentMode = false;
                releaseManager.ShowMissingProductFeedback(new[] {targetCoreObject},context,MessageClass.Warning);
                context.SetShallDisplayMessageBox(MessageClass.Warning, restoreDisplayMsgBox);
                context.SilentMode = restoreSilentMode;

                return false;
            }

            string msgTemplateResID = null;
            var iecplObject = coreObject.GetIecplObject();
            // Three environments map to fixed messages; any other environment is refused only if
            // the object's target family does not fit the current PLC.
            switch (iecplObject.PLC.Environment)
            {
                case Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.OFCR:
                    msgTemplateResID = "MSG_NO_START_FROM_CARD_READER";
                    break;
                case Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.OFOP:
                    msgTemplateResID = "MSG_NO_START_FROM_LIFELIST";
                    break;
                case Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.OFTE:
                    msgTemplateResID = "MSG_TO_ONLY_ONLINE_EXISTS";
                    break;
                default:
                    if (!IsToAllowedForCurrentPlc(iecplObject))
                    {
                        msgTemplateResID = "MSG_NO_START_FOR_CURR_PLC";
                    }
                    break;
            }
            if (msgTemplateResID == null)
            {
                return true;
            }

            MultiLanguageString editorName = GetEditorName(commandId);

            // The title is cleared and the message is logged with the editor name as its
            // parameter.
            context.TitleMultiLanguageString = null;

            context.Log("TechModulesFeedbackService", msgTemplateResID, DisplayStrategy.Message,
                new MessageCellParameters(null, editorName));
            return false;
        }

        /// <summary>
        /// Unknown command IDs give an empty name.
        /// </summary>
        private MultiLanguageString GetEditorName(string commandId)
        {
            switch (commandId)
            {
                case "Tech.Editor.Configuration.Open":
                    return new MultiLanguageString("Text_Configuration_Editor_Name", typeof(CommonResource));
                case "Tech.Editor.Commissioning.Open":
                    return new MultiLanguageString("Text_Commissioning_Editor_Name", typeof(CommonResource));
                case "Tech.Editor.Diagnostics.Open":
                    return new MultiLanguageString("Text_Diagnostics_Editor_Name", typeof(CommonResource));
                default:
                    return (MultiLanguageString)string.Empty;
            }
        }

        /// <summary>
        /// Loaded again on each access instead of being cached.
        /// </summary>
        private IFeedbackService FeedbackService
        {
            get { return WorkingContext.LoadDlc<IFeedbackService>("Siemens.Automation.CommonServices.FeedbackService"); }
        }

        private ICommandProcessor CommandProcessor
        {
            get { return WorkingContext.LoadDlc<ICommandProcessor>("Siemens.Automation.CommonServices.CommandProcessor"); }
        }

        private static bool IsToAllowedForCurrentPlc(IIECPLObject iecplObject)
        {
            var blockTargetFamily  = GetBlockTargetFamily(iecplObject.CoreObject);
            IPLCInfo plcInfo = iecplObject.PLC;
            
            // Because && binds tighter than ||, this reads as: one of the two combined families on
            // a classic PLC, or a family equal to the PLC's scope. So a combined family on a
            // classic PLC passes even when its scope differs from the PLC's.
            return (blockTargetFamily == PlcScope.S7_300_D7SC_S71500 || blockTargetFamily == PlcScope.S7_400_S71500) && plcInfo.IsClassicPLC ||
                blockTargetFamily == plcInfo.PlcScope;
        }

        private static PlcScope GetBlockTargetFamily(ICoreObject toCoreObj)
        {
            PlcScope blockTargetFamily;
            // Parses the "TargetFamily" attribute ignoring case; a missing, non-string or
            // unparseable value yields PlcScope.Unknown.
            return Enum.TryParse(
                ((IGenericAttributeSet)toCoreObj.GetAttributeSet(typeof(IExpandoInformationData))).GetAttribute("TargetFamily") as string,
                true, out blockTargetFamily) ? blockTargetFamily : PlcScope.Unknown;
        }

        #region Member

        /// <summary>
        /// Holds the open editors; filled by OnEditorCreated and emptied by OnEditorClosed.
        /// </summary>
        private List<Editor> m_Editors;

        #endregion

        #region ICommandTarget members

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.IgnoreUndoRedo;
        }

        public string CreateMacro(ICommand command)
        {
            return string.Empty;
        }

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            // All three descriptions are returned as null.
            MultiLanguageString theResult = null;
            tooltipText = null;
            simpleDescription = detailedDescription = theResult;
        }

        #endregion

    }
}
