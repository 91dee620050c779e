/*
 * Decides whether the MB_CP_PARAM editor may open for a command, and tells the user why when it
 * may not. CanOpen runs three stages in order: CheckingRequirements (supporting products
 * installed, target CPU knows the block type), then CheckingPreconditions (scope and command
 * kind), then the base class check. Each stage works on the same target object, taken from the
 * command's first command object by GetCoreObjectFromCmd. Most refusals write a feedback message
 * through FeedbackService, but a few return false silently.
 */
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    /// <summary>
    /// Summary description for EditorStarter.
    /// </summary>
    public class EditorStarter : Siemens.Welrator.Tech.Framework.Editor.EditorStarter
    {
        /// <summary>
        /// Stops at the first failing stage, so at most one stage's feedback messages are written
        /// and the base check only runs when both local checks pass.
        /// </summary>
        protected override bool CanOpen(ICommand command)
        {
            if (CheckingRequirements(command) == false)
            {
                return false;
            }
            if (CheckingPreconditions(command) == false)
            {
                return false;
            }
            return base.CanOpen(command);
        }

        /// <summary>
        /// Rejects life list and memory card scopes with a message, then picks the answer from the
        /// kind of command named in its CommandID.
        /// </summary>
        private bool CheckingPreconditions(ICommand command)
        {
            // get the target object from the lifelist command
            ICoreObject coreObject = GetCoreObjectFromCmd(command);
            // No message is written here because CheckingRequirements has already reported a
            // missing target object.
            if (coreObject == null)
            {
                return false;
            }
            if (IecplUtilities.IsScopeLifeList(coreObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE", DisplayStrategy.Both, WorkingContext);
                return false;
            }
            if (IecplUtilities.IsScopeCardReader(coreObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE", DisplayStrategy.Both, WorkingContext);
                return false;
            }

            // The three substring checks run one after another, so the last match wins. For
            // example, an ID containing both "Commissioning" and "Configuration" ends with true
            // even if the commissioning checks failed.
            bool openAllowed = false;

            if (command.CommandID.Contains("Commissioning"))
            {
                openAllowed = CommissioningPreconditions(coreObject);
            }

            if (command.CommandID.Contains("Configuration"))
            {
                openAllowed = true;
            }

            if (command.CommandID.Contains("Compare"))
            {
                openAllowed = true;
            }

            // An ID that contains none of the three words gives false, with no feedback message.
            return openAllowed;
        }

        /// <summary>
        /// Starts from true, so only one case can refuse: an online controller target whose object
        /// type is OnlineTechnologicalDataBlockData.
        /// </summary>
        private bool CommissioningPreconditions(ICoreObject coreObject)
        {
            bool openAllowed = true;
            // Holds the numeric type ID so it can be compared with the online data block type ID.
            int typeId = coreObject.GetObjectType().Id.Id;

            // requirements for an online CPUs target object (IOnlineTargetServiceCore.FindOfflineObject)
            if (Util.IsControllerTargetOnline(coreObject, WorkingContext))
            {
                // unable to start the editor for online cpus target objects          
                if (typeId == OnlineTechnologicalDataBlockData.TypeId.Id)
                {
                    // Set to false before the lookup, so both a missing online service and a
                    // missing offline counterpart refuse the editor.
                    openAllowed = false;
                    ICoreObject offlineObject = coreObject;
                    // The null-conditional call yields null when no online service is found for
                    // the object, and this takes the refusal branch.
                    ICoreObject offlineChildObject = Util.OnlineServiceFromContextBoundObject(offlineObject)?.FindOfflineObject(offlineObject);

                    if (offlineChildObject != null)
                    {
                        openAllowed = CheckOnlineCompareState(offlineChildObject);
                    }
                }
            }

            return openAllowed;
        }

        /// <summary>
        /// Reports a missing target object or missing products under one message ID, and an
        /// unsupported block type under another.
        /// </summary>
        private bool CheckingRequirements(ICommand command)
        {
            // get the target object from the lifelist command
            ICoreObject coreObject = GetCoreObjectFromCmd(command);
            // The name is read before the null check. It is used only as the argument of the
            // unsupported block type message.
            string name = Util.GetToDbName(coreObject);

            // check, if the required supporting product is installed
            if (coreObject == null ||
                Util.AreRequiredProductsInstalled(coreObject) == false)
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED",
                                                     DisplayStrategy.Both,
                                                     WorkingContext);
                return false;
            }
            if (!TargetSupportsBlockType(coreObject))
            {
                // block type is not supported by the current CPU
                WriteFeedbackMessage(name, "MSG_NO_START_FOR_CURR_PLC");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the own compare state of the online object.
        /// </summary>
        /// <returns>True, if the editor may be opened for the object. Otherwise false; for a modified or different object an error message is displayed.</returns>
        private bool CheckOnlineCompareState(ICoreObject coreObject)
        {
            bool openAllowed = true;

            if (coreObject == null)
            {
                openAllowed = false;
            }
            else
            {
                IPropertyContainer propertyContainer = coreObject.GetCoreService(typeof(IPropertyContainer)) as IPropertyContainer;
                // Without a property container, openAllowed stays true and the editor may open.
                if (propertyContainer != null)
                {
                    // The property key is the full name of IOnlineObjectData followed by
                    // ".OwnCompareState".
                    IPropertyAdapter curOwnCompareState = propertyContainer[typeof(IOnlineObjectData).FullName + ".OwnCompareState"];

                    // A missing compare state property is treated like OnlineCompareState.None.
                    OnlineCompareState state =
                        (curOwnCompareState != null) ?
                            (OnlineCompareState)curOwnCompareState.PropertyValue :
                            OnlineCompareState.None;

                    if (state == OnlineCompareState.Modified)
                    {
                        openAllowed = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE",
                            DisplayStrategy.Both,
                            WorkingContext);
                    }

                    if (state == OnlineCompareState.Different)
                    {
                        openAllowed = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE",
                            DisplayStrategy.Both,
                            WorkingContext);
                    }
                    // None refuses the editor without a message. Any other state leaves
                    // openAllowed true.
                    if (state == OnlineCompareState.None)
                    {
                        openAllowed = false;
                    }
                }
            }
            return openAllowed;
        }

        #region Helpers

        /// <summary>
        /// Loads the online service by name through the DlcManager and gives false when it cannot
        /// be loaded as IOnlineService.
        /// </summary>
        private bool IsOnline
        {
            get
            {
                IOnlineService onlineService =
                    WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;

                return (onlineService != null) ? onlineService.IsOnline : false;
            }
        }

        private bool TargetSupportsBlockType(ICoreObject block)
        {
            // The PLC library service comes from the working context of the block's own context,
            // not from this starter's WorkingContext.
            IPLCLibraryService plcLibraryServ = ((IDlc)block.Context).WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryService;
            ICoreAttributes generalAttr = block.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            ICoreTypeObjectAttributes typeObjAttr = block.GetAttributeSet(typeof(ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;

            // The block type counts as supported when the library finds a PLC type for the pair of
            // type object ID and target.
            return (plcLibraryServ.FindPlcType(typeObjAttr.TypeObjectId, generalAttr.Target) != null);
        }

        /// <summary>
        /// Gets the core object from the command
        /// </summary>
        /// <param name="cmd">The command</param>
        /// <returns>Null, if the command is not valid or not be found, otherwise the target object</returns>
        private ICoreObject GetCoreObjectFromCmd(ICommand cmd)
        {
            ICoreObject coreLocation = null;
            ICoreObject coreObject = null;

            // Only the first command object is looked at; any other command objects are ignored.
            if (cmd != null && cmd.CommandObjects.Count > 0)
            {
                coreLocation = cmd.CommandObjects[0] as ICoreObject;
                if (coreLocation != null)
                {
                    // Accepts only technological feature objects that have not been deleted;
                    // anything else gives null.
                    if (coreLocation.GetObjectType().IsTypeOf(TechnologicalFeatureData.FullName) && !coreLocation.IsDeleted)
                        coreObject = coreLocation;
                }
            }
            return coreObject;
        }

        /// <summary>
        /// Create and write a feedback message for the editor in the feedback window
        /// </summary>
        private void WriteFeedbackMessage(string editorName, string errorMessage)
        {
            // The editor name is wrapped in a MultiLanguageString and passed as the only message
            // argument, while errorMessage is used as the message ID.
            string multiLanguageString = new MultiLanguageString(editorName).ToString();
            object[] arguments = new object[] { multiLanguageString };
            MessageCellParameters cellParameter = new MessageCellParameters(null, arguments);
            FeedbackService.WriteFeedbackMessage(errorMessage, DisplayStrategy.Both, WorkingContext, cellParameter);
        }

        #endregion Helpers

    }
}
