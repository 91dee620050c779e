/*
 * Decides whether the editor may open for a given command, adding its own checks on top of the
 * framework's editor starter. CanOpen runs the requirement checks first, then the command-specific
 * preconditions, and only then defers to the base class, stopping at the first failure. Both
 * stages resolve their target from the command's first object, which must be an undeleted
 * technological-feature object. Many refusals post a window feedback message through the working
 * context, but some refuse silently.
 */
using Siemens.Automation.DomainModel;
using System;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
    public class EditorStarter : Siemens.Welrator.Tech.Framework.Editor.EditorStarter
    {
        /// <summary>
        /// Order matters: requirement failures such as missing products or an unsupported
        /// controller are reported before any precondition is looked at, so the user sees only the
        /// first reason for a refusal.
        /// </summary>
        protected override bool CanOpen(Siemens.Automation.CommonServices.ICommand command)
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
        /// The command ID is matched by substring, and each later match overwrites result. An ID
        /// containing "Configuration" or "Compare" therefore opens even if it also contains
        /// "Commissioning" and that check failed. An ID matching none of the three words yields
        /// false with no message.
        /// </summary>
        private bool CheckingPreconditions(Siemens.Automation.CommonServices.ICommand command)
        {
            var scope = GetCoreObjectFromCmd(command);
            if (scope == null)
            {
                return false;
            }

            // Life-list and memory-card scopes are rejected before the command ID is inspected,
            // each with its own window message.
            if (Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.IsScopeLifeList(scope))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE", DisplayStrategy.Window, WorkingContext);
                return false;
            }

            if (Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.IsScopeCardReader(scope))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE", DisplayStrategy.Window, WorkingContext);
                return false;
            }

            bool result = false;
            if (command.CommandID.Contains("Commissioning"))
            {
                result = CommissioningPreconditions(scope);
            }

            if (command.CommandID.Contains("Configuration"))
            {
                result = true;
            }

            if (command.CommandID.Contains("Compare"))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Only online use is checked: if the controller target is offline, the method returns true
        /// at once. When online, only an online technological data block is checked further, and
        /// any other object type passes.
        /// </summary>
        private bool CommissioningPreconditions(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
        {
            bool value = true;
            int objectTypeID = coreObject.GetObjectType().Id.Id;

            if (!coreObject.IsControllerTargetOnline(WorkingContext))
            {
                return value;

            }
            if (objectTypeID == Siemens.Welrator.Lang.Model.Blocks.OnlineTechnologicalDataBlockData.TypeId.Id)
            {
                value = false;
                Siemens.Automation.ObjectFrame.ICoreObject onlineBlock = coreObject;
                // With the null-conditional, a missing online service leaves offlineBlock null.
                // The value then stays false and the editor is refused without a message.
                var onlineService = onlineBlock.OnlineServiceFromContextBoundObject();
                Siemens.Automation.ObjectFrame.ICoreObject offlineBlock = onlineService?.FindOfflineObject(onlineBlock);
                if (offlineBlock != null)
                {
                    value = CheckOnlineCompareState(offlineBlock);
                }
            }
            return value;
        }

        /// <summary>
        /// For example, a controller whose operational mode includes the S7_300_400 bits fails
        /// TargetSupportsConfigObjectType. It gets the missing-products message, not a
        /// controller-specific one.
        /// </summary>
        private bool CheckingRequirements(Siemens.Automation.CommonServices.ICommand command)
        {
            var coreObject = GetCoreObjectFromCmd(command);
            var fbName = coreObject.GetToDbName();

            if ((coreObject == null) || (!coreObject.AreRequiredProductsInstalled()) || (!TargetSupportsConfigObjectType(coreObject)))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED", DisplayStrategy.Window, WorkingContext);
                return false;
            }

            // The block's name from GetToDbName is passed into the MSG_NO_START_FOR_CURR_PLC
            // message so the feedback can identify it.
            if (!TargetSupportsBlockType(coreObject))
            {
                WriteFeedbackMessage(fbName, "MSG_NO_START_FOR_CURR_PLC");
                return false;
            }

            // An optimized business-logic block on a classic controller is refused. If the feedback
            // service cannot be loaded, it is still refused but with no message.
            if ((Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.GetBusinessLogicBlock(coreObject) is Siemens.Welrator.PlcLanguages.BlockLogic.IBlock block) && block.GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute.IsOptimized) && Siemens.Welrator.PlcLanguages.BlockLogic.IecplUtilities.IsClassicPLC(coreObject))
            {
                var messageService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as Siemens.Automation.CommonServices.IFeedbackService;
                if (messageService != null)
                {
                    messageService.DefaultContext.Log("FeedbackBlocklogic", "BL_OPTIMIZED_BLOCK_NOT_SUPPORTED", DisplayStrategy.Window);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// The compare state is read from the offline counterpart's property container under the
        /// IOnlineObjectData OwnCompareState key. A missing property counts as Unknown, which
        /// refuses silently. Unequal and PartialEqual refuse with different window messages. If the
        /// block exposes no property container at all, the check passes.
        /// </summary>
        private bool CheckOnlineCompareState(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
        {
            bool value = true;
            if (coreObject == null)
            {
                value = false;
            }
            else
            {
                var iPropertyContainer = coreObject.GetCoreService(typeof(Automation.Basics.DataBinding.IPropertyContainer)) as Automation.Basics.DataBinding.IPropertyContainer;
                if (iPropertyContainer != null)
                {
                    var property = iPropertyContainer[typeof(Automation.DomainModel.IOnlineObjectData).FullName + ".OwnCompareState"];
                    Automation.DomainModel.OnlineCompareState compareState = property != null ? (Automation.DomainModel.OnlineCompareState)property.PropertyValue : Automation.DomainModel.OnlineCompareState.Unknown;
                    if (compareState == Automation.DomainModel.OnlineCompareState.Unequal)
                    {
                        value = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.Window, WorkingContext);
                    }

                    if (compareState == Automation.DomainModel.OnlineCompareState.PartialEqual)
                    {
                        value = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.Window, WorkingContext);
                    }

                    if (compareState == Automation.DomainModel.OnlineCompareState.Unknown)
                    {
                        value = false;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Reports online only when the online service loads and says it is online. A service that
        /// cannot be loaded reads as offline.
        /// </summary>
        private bool IsOnline
        {
            get
            {
                Automation.DomainServices.IOnlineService onlineService = WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as Automation.DomainServices.IOnlineService;
                return ((onlineService != null) && onlineService.IsOnline);
            }
        }

        /// <summary>
        /// The block type counts as supported when the PLC library service finds a PLC type for the
        /// block's type-object ID on the block's target. The service is loaded through the block's
        /// own context rather than this starter's WorkingContext.
        /// </summary>
        private bool TargetSupportsBlockType(Siemens.Automation.ObjectFrame.ICoreObject block)
        {
                var plclService = (block.Context as Automation.Basics.IDlc)?.WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as Siemens.Welrator.PlcLanguages.BlockLogic.IPLCLibraryService;
                var coreAttributes = block.GetAttributeSet(typeof(Automation.ObjectFrame.ICoreAttributes)) as Automation.ObjectFrame.ICoreAttributes;
                var typeObjectAttributes = block.GetAttributeSet(typeof(Automation.ObjectFrame.ICoreTypeObjectAttributes)) as Automation.ObjectFrame.ICoreTypeObjectAttributes;
                return plclService.FindPlcType(typeObjectAttributes.TypeObjectId, coreAttributes.Target) != null;
        }

        /// <summary>
        /// Passes only when masking the controller's operational mode with S7_300_400 gives Off. A
        /// null object fails.
        /// </summary>
        private bool TargetSupportsConfigObjectType(Siemens.Automation.ObjectFrame.ICoreObject coreObject)
        {
            bool goOn = false;
            if (coreObject!=null)
            {
                var controllerTarget = Siemens.Welrator.Tech.Framework.Util.GetControllerTarget(coreObject);
                var operationalMode = (WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as Siemens.Welrator.HwConfiguration.Basics.Basics.IEvvazaBasicsFacade).GetLeanConfigObject(controllerTarget).OperationalMode;

                if ((operationalMode & Siemens.Welrator.HwConfiguration.Basics.Basics.OperationalMode.S7_300_400) == Siemens.Welrator.HwConfiguration.Basics.Basics.OperationalMode.Off)
                {
                    goOn = true;
                }
            }
            return goOn;
        }
        /// <summary>
        /// Only the first command object is considered. It is returned when its type is
        /// TechnologicalFeatureData and it is not deleted, otherwise null, and callers treat null
        /// as nothing this editor can open.
        /// </summary>
        private Siemens.Automation.ObjectFrame.ICoreObject GetCoreObjectFromCmd(Siemens.Automation.CommonServices.ICommand cmd)
        {
            Siemens.Automation.ObjectFrame.ICoreObject block = null;
            Siemens.Automation.ObjectFrame.ICoreObject scope = null;
            if ((cmd != null) && (cmd.CommandObjects.Count > 0))
            {
                block= (cmd.CommandObjects[0] as Automation.ObjectFrame.ICoreObject);
            }

            if ((block != null) && (block.GetObjectType().IsTypeOf(Siemens.Welrator.Lang.Model.Blocks.TechnologicalFeatureData.FullName)) && (!block.IsDeleted))
            {
                scope = block;
            }
            return scope;
        }
        /// <summary>
        /// The editor name is wrapped in a MultiLanguageString, and its string form is passed as
        /// the single message-cell parameter so the feedback text can show it.
        /// </summary>
        private void WriteFeedbackMessage(string editorName, string errorMessage)
        {
            string title = new MultiLanguageString(editorName).ToString();
            object[] objArray = new[] { title };
            MessageCellParameters cellParamters = new MessageCellParameters(null, objArray);
            FeedbackService.WriteFeedbackMessage(
                errorMessage,
                DisplayStrategy.Window, 
                WorkingContext,
                cellParamters);
        }
    }
}
