/*
 * Decides whether a technology object's editor may open and then adjusts the opened editor's
 * views. The base framework calls CanOpen, which runs CheckingRequirements, then
 * CheckingPreconditions, then the base check, and stops at the first refusal. OnExecute adds a
 * license check before the base open. OnEditorCreated then issues view commands to the format
 * table and chart views. Every check first resolves its object through GetCoreObjectFromCmd and
 * writes its own feedback message to the message pane when it refuses.
 */
using Siemens.Welrator.Lang.Model.Blocks;
using System;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.PlcLanguages;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.PIDClassic.Resources;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal class EditorStarter : Siemens.Welrator.Tech.Framework.Editor.EditorStarter, IServiceProvider
    {
        /// <summary>
        /// Supplies the background logic the base editor starter uses, built on the given domain
        /// class.
        /// </summary>
        protected override EditorBackgroundLogic GetEditorBackgroundLogic(Framework.Domain.DomainClass domainClass)
        {
            return new EditorBackgroundLogic(domainClass);
        }

        /// <summary>
        /// The order matters: product and target support are checked before scope and online state,
        /// so the user sees at most one refusal message per attempt.
        /// </summary>
        protected override bool CanOpen(ICommand command)
        {
            if (!CheckingRequirements(command))
            {
                return false;
            }
            if (!CheckingPreconditions(command))
            {
                return false;
            }
            return base.CanOpen(command);
        }

       
        /// <summary>
        /// Provides no services of its own: every lookup returns null.
        /// </summary>
        public virtual object GetService(Type serviceType)
        {
            return null;
        }

        #region Overrides of EditorStarter

        /// <summary>
        /// The license is only checked when the command carries a usable technology object; with no
        /// such object the call goes straight to the base, which does its own handling.
        /// </summary>
        public override CommandResult OnExecute(ICommand command)
        {
            var coreObject = GetCoreObjectFromCmd(command);
            if (coreObject != null
                && !Licensing.CheckLicense(WorkingContext, coreObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_NO_LICENSE", DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                return new CommandResult(CommandReturnCodes.Cancel);
            }
            return base.OnExecute(command);
        }

        /// <summary>
        /// Runs only when the frame, the object and the child view list are all present, and
        /// base.OnEditorCreated is called only after the views are adjusted in that case.
        /// </summary>
        protected override void OnEditorCreated(IEditorFrame editorFrame, ICoreObject coreObject)
        {
            if (editorFrame != null)
            {
                if (coreObject != null)
                {
                    var listViewFrame = editorFrame.GetChildFramesRecursive<IViewFrame>();
                    if (listViewFrame != null)
                    {
                        foreach (var viewFrame in listViewFrame)
                        {
                            // ViewId matching is a case-insensitive substring test, so any view
                            // whose id contains either fragment is handled.
                            if (viewFrame.ViewId.ToLowerInvariant().Contains("Commissioning.Format".ToLowerInvariant()) ||
                                viewFrame.ViewId.ToLowerInvariant().Contains("Commissioning.Chart".ToLowerInvariant()))
                            {
                                var commandTarget = viewFrame.View.AccessService<ICommandTarget>();
                                // The command processor is loaded again for each matching view,
                                // and the view is skipped if it or the view's command target is
                                // unavailable.
                                var commandProcessor = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor", false) as ICommandProcessor;
                                if ((commandProcessor != null) && (commandTarget != null))
                                {
                                    if (viewFrame.ViewId.ToLowerInvariant().Contains("Commissioning.Format".ToLowerInvariant()))
                                    {
                                        // These five column names are sent in one
                                        // toggle-visibility command to the format table view.
                                        var columnsToShowInEditor = new String[] { "Comment", "Address", "Label", "Formula", "FormulaSymbol" };
                                        var cmd = commandProcessor.CreateCommand("Editor.FormatTable.ToggleColumnVisibility");
                                        cmd.Arguments.Add("ColumnArray", columnsToShowInEditor);
                                        cmd.CommandTarget = commandTarget;
                                        commandProcessor.Execute(cmd);
                                    }
                                    if (viewFrame.ViewId.ToLowerInvariant().Contains("Commissioning.Chart".ToLowerInvariant()))
                                    {
                                        var cmd = commandProcessor.CreateCommand("TechTrace.Controls.ChartControl.ArrangeInTracks");
                                        cmd.CommandTarget = commandTarget;
                                        commandProcessor.Execute(cmd);
                                    }
                                }

                            }
                        }
                        base.OnEditorCreated(editorFrame, coreObject);
                    }
                }
            }
        }

        #endregion
     
        /// <summary>
        /// Returns false for a missing object and for life-list or memory-card scopes, each with
        /// its own message. Otherwise the command id chooses the rule, and later matches override
        /// earlier ones: an id containing both "Commissioning" and "Compare" passes even if the
        /// commissioning check fails. An id containing none of the three fragments is refused
        /// without a message.
        /// </summary>
        private bool CheckingPreconditions(ICommand command)
        {
            var coreObject = GetCoreObjectFromCmd(command);
            if (coreObject == null)
            {
                return false;
            }


            if (coreObject.IsScopeLifeList())
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE",
                    DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                return false;
            }
            if (coreObject.IsScopeCardReader())
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE",
                   DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                return false;
            }

            var isConditionFulfilled = false;

            if (command.CommandID.Contains("Commissioning"))
            {
                isConditionFulfilled = CommissioningPreconditions(coreObject);
            }
            if (command.CommandID.Contains("Configuration"))
            {
                isConditionFulfilled = true;
            }
            if (command.CommandID.Contains("Compare"))
            {
                isConditionFulfilled = true;
            }
    
            return isConditionFulfilled;
        }


        /// <summary>
        /// An object whose controller is offline always passes. When online, only the online
        /// technological data block type is checked further: it passes only if an offline
        /// counterpart is found and its compare state allows opening. A missing online service or a
        /// missing counterpart refuses.
        /// </summary>
        private bool CommissioningPreconditions(ICoreObject coreObject)
        {
            var isConditionFulfilled = true;

            var typeId = coreObject.GetObjectType().Id.Id;

            if (!coreObject.IsControllerTargetOnline(WorkingContext))
            {
                return true;
            }

            if (typeId == OnlineTechnologicalDataBlockData.TypeId.Id)
            {

                isConditionFulfilled = false;

                var coreObjectInOffline = coreObject;

                var onlineService = coreObjectInOffline.OnlineServiceFromContextBoundObject();
                var offlineObject = onlineService?.FindOfflineObject(coreObjectInOffline);

                if (offlineObject != null)
                {

                    isConditionFulfilled = CheckOnlineCompareState(offlineObject);
                }
            }

            return isConditionFulfilled;
        }
        
        /// <summary>
        /// Refuses when required products are missing or the target's configuration is excluded,
        /// when the PLC library has no type for this block on its target (the message is formatted
        /// with the object's DB name), or when a classic PLC holds an optimized block.
        /// </summary>
        private bool CheckingRequirements(ICommand command)
        {
            var coreObject = GetCoreObjectFromCmd(command);
            var toDbName = coreObject.GetToDbName();

            if (coreObject == null || !coreObject.AreRequiredProductsInstalled() || !TargetSupportsConfigObjectType(coreObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED", DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                return false;
            }
            if (!TargetSupportsBlockType(coreObject))
            {
                var plcName = new MultiLanguageString(toDbName).ToString();
                var fmtReplacements = new object[] { plcName };
                var parameters = new MessageCellParameters(null, fmtReplacements);
                FeedbackService.WriteFeedbackMessage("MSG_NO_START_FOR_CURR_PLC", DisplayStrategy.MessagePane, WorkingContext,
                    parameters, Common.TitleOpenTechEditor);
                return false;
            }
            var block = IecplUtilities.GetBusinessLogicBlock(coreObject) as IBlock;
            if (block != null)
            {
                bool isOptimized = block.GetBlockAttribute(PLInterface.BlockAttribute.IsOptimized);

                if (coreObject.IsClassicPLC() & isOptimized)
                {
                    // The optimized-block refusal is logged through a separately loaded feedback
                    // service instead of the FeedbackService used by the other checks.
                    var feedBackService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
                    feedBackService?.DefaultContext.Log("FeedbackBlocklogic", "BL_OPTIMIZED_BLOCK_NOT_SUPPORTED", DisplayStrategy.MessagePane, null);
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Reads the own compare state from the object's property container. A missing property
        /// counts as Unknown and refuses silently. Modified and ModifiedNotDownloaded refuse with
        /// different messages, and any other state passes. If the container is not available, the
        /// check passes.
        /// </summary>
        private bool CheckOnlineCompareState(ICoreObject coreObject)
        {
            var result = true;
            if (coreObject == null)
            {
                result = false;
            }
            else
            {
                var coreService  = coreObject.GetCoreService(typeof(IPropertyContainer));
                var pc  = coreService as IPropertyContainer;
                if (pc != null)
                {
                    var propertyValue = pc[typeof(IOnlineObjectData).FullName + ".OwnCompareState"]?.PropertyValue;
                    var comparestate = (OnlineCompareState?)propertyValue ?? OnlineCompareState.Unknown;
                    switch (comparestate)
                    {
                        case OnlineCompareState.Modified:
                            result = false;
                            FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                            break;
                        case OnlineCompareState.ModifiedNotDownloaded:
                            result = false;
                            FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.MessagePane, WorkingContext, null, Common.TitleOpenTechEditor);
                            break;
                        case OnlineCompareState.Unknown:
                            result = false;
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// True only when both attribute sets exist and the PLC library service finds a PLC type
        /// for the type object id on the block's target. A missing service makes the
        /// null-conditional produce null, so the result is false.
        /// </summary>
        private static bool TargetSupportsBlockType(ICoreObject block)
        {
            var plclibService = ((IDlc)block.Context).WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryService;
            var coreAtt = block.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            var typeAtt = block.GetAttributeSet(typeof(ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;
            if (coreAtt != null && typeAtt != null)

            {
                return plclibService?.FindPlcType(typeAtt.TypeObjectId, coreAtt.Target) != null;
            }
            return false;
        }


        /// <summary>
        /// Passes when no configuration object is found for the controller target or when its
        /// operational mode lacks the IsV5 flag. Example: a mode with IsV5 set among other flags
        /// masks to IsV5 and is refused.
        /// </summary>
        private bool TargetSupportsConfigObjectType(ICoreObject coreObject)
        {
            var ret = false;
            if (coreObject == null)
            {
                return false;
            }
            var controllerTarget = coreObject.GetControllerTarget();
            var facade = WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
            var config = facade?.GetLeanConfigObject(controllerTarget);
            // The bit mask tests only the IsV5 flag, so other mode flags do not affect the result.
            if (config == null || (config.OperationalMode &  OperationalMode.IsV5 ) != OperationalMode.IsV5)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Only the first command object is considered. It is returned only if it is a
        /// TechnologicalFeatureData type and not deleted, otherwise null, which every caller treats
        /// as "cannot open".
        /// </summary>
        private  ICoreObject GetCoreObjectFromCmd(ICommand cmd)
        {
            ICoreObject retCoreObj = null;
            if (cmd != null && cmd.CommandObjects.Count > 0)
            {
                var coreObj = cmd.CommandObjects[0] as ICoreObject;
                if (coreObj != null && (coreObj.GetObjectType().IsTypeOf(TechnologicalFeatureData.FullName)) && (!coreObj.IsDeleted))
                {
                    retCoreObj = coreObj;
                }
            }
            return retCoreObj;
        }


    }
}
