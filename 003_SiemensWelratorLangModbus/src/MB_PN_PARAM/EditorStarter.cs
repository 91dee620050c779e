/*
 * Decides whether the editor command for a technological object may be enabled, and writes a
 * feedback message when it may not. CanOpen first runs CheckingRequirements, then
 * CheckingPreconditions, and only then defers to the base starter. Both checks read the object
 * from the command's first command object through GetCoreObjectFromCmd. When the controller target
 * is online, the commissioning check looks up the matching offline object and reads its
 * OwnCompareState property.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Tech.Framework;
using System;

using EditorServicesFramework = Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    /// <summary>
    /// Only CanOpen is overridden; the base starter does everything else about opening the editor.
    /// </summary>
    public class EditorStarter : EditorServicesFramework.EditorStarter
    {
        #region Methods

        /// <summary>
        /// Checks which commands should be enabled in the working context, it is normally called in OnCommandChanged.  
        /// Note: Preconditions are not checked when opening an editor from another editor. 
        /// The EditorStarter must provide the conditions itself for editors opened from within the Editor !
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        protected override bool CanOpen(ICommand command)
        {
            // Checking requirements, required products
            if (!CheckingRequirements(command))
            {
                // The requirement check runs first, so when it fails only its message is written
                // and none of the precondition messages.
                return false;
            }

            // Check preconditions related to the block state
            if (!CheckingPreconditions(command))
            {
                return false;
            }

            // Call the base class
            return base.CanOpen(command);
        }

        /// <summary>
        /// Checking the preconditions for enabling the commands
        /// </summary>
        /// <param name="command">command (with the corresponding command object(s))</param>
        /// <returns>true if the command can be executed, otherwise false</returns>
        private bool CheckingPreconditions(ICommand command)
        {
            // Get the selected technology object from the command
            ICoreObject tfObject = GetCoreObjectFromCmd(command);
            // A null object means the first command object was missing, was not a technological
            // feature, or was deleted.
            if (tfObject == null)
            {
                return false;
            }

            // Objects for which IsScopeLifeList or IsScopeCardReader is true are refused before
            // the command ID is examined, and each case writes its own message.
            if (IecplUtilities.IsScopeLifeList(tfObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE", DisplayStrategy.SelectivelyScroll, this.WorkingContext, null);
                return false;
            }

            if (IecplUtilities.IsScopeCardReader(tfObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE", DisplayStrategy.SelectivelyScroll, this.WorkingContext, null);
                return false;
            }
            // The IDs are matched by substring in order, and a later match overwrites an earlier
            // one: an ID containing both "Commissioning" and "Compare" is enabled even if the
            // commissioning check failed. An ID containing none of the three words stays false.
            bool enable = false;

            if (command.CommandID.Contains("Commissioning"))
            {
                enable = CommissioningPreconditions(tfObject);
            }

            if (command.CommandID.Contains("Configuration"))
            {
                enable = true;
            }

            if (command.CommandID.Contains("Compare"))
            {
                enable = true;
            }

            return enable;
        }


        private bool CommissioningPreconditions(ICoreObject coreObject)
        {
            // Initialize the return value, commissioning is always possible  
            bool enable = true;
            // The numeric type ID is compared with the online technological data block type below.
            int type = coreObject.GetObjectType().Id.Id;
            //if the context is offline,  all TO's can be commissioned
            if (!Util.IsControllerTargetOnline(coreObject, this.WorkingContext))
            {
                // If the controller target is not online, the object is enabled whatever its type.
                return enable;
            }
            else if (type == OnlineTechnologicalDataBlockData.TypeId.Id) // technological object
            {
                // Once online, this object type starts disabled and is enabled only if an offline
                // counterpart is found and its compare state allows it.
                enable = false;
                ICoreObject offlineCoreObject = coreObject;
                {
                    // The null-conditional operator yields null both when no online service is
                    // found and when no offline object exists, and both leave the command
                    // disabled.
                    ICoreObject offlineTO = Util.OnlineServiceFromContextBoundObject(offlineCoreObject)?.FindOfflineObject(offlineCoreObject);
                    if (offlineTO != null)
                    {
                        enable = CheckOnlineCompareState(offlineTO);
                    }
                }
            }

            // Online objects of any other type keep the initial true.
            return enable;
        }
        

        /// <summary>
        /// Is checking all requirements
        /// </summary>
        /// <param name="command">command (with the corresponding command object(s))</param>
        /// <returns></returns>
        private bool CheckingRequirements(ICommand command)
        {
            // Get the selected technology object from the command
            ICoreObject tfObject = GetCoreObjectFromCmd(command);
            string toNameReplaced = Util.GetToDbName(tfObject);

            // A null object and missing products give the same required-products message.
            if (tfObject == null ||
                !Util.AreRequiredProductsInstalled(tfObject))
            {
                FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED", DisplayStrategy.SelectivelyScroll, this.WorkingContext, null);
                return false;
            }

            // If the controller target has no PLC type for this block, a message naming the block
            // is written.
            if (!TargetSupportsBlockType(tfObject))
            {
                WriteFeedbackMessage(toNameReplaced, "MSG_NO_START_FOR_CURR_PLC");                
                return false;
            }

            return true;
        }

        private bool CheckOnlineCompareState(ICoreObject coreObject)
        {
            bool enable = true;
            // A null object counts as not comparable.
            if (coreObject == null)
            {
                enable = false;
            }
            else
            {
                IPropertyContainer container = coreObject.GetCoreService(typeof(IPropertyContainer)) as IPropertyContainer;
                if (container != null)
                {
                    // The property key is the full name of IOnlineObjectData followed by
                    // ".OwnCompareState".
                    IPropertyAdapter property = container[typeof(IOnlineObjectData).FullName + ".OwnCompareState"];
                    // A missing property yields the enum's zero value, which blocks opening only
                    // if it equals one of the three states tested next.
                    OnlineCompareState compareState = property == null ? 0 : (OnlineCompareState)property.PropertyValue;
                    if (compareState == OnlineCompareState.DownloadInProgress)
                    {
                        enable = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.SelectivelyScroll, this.WorkingContext, null);
                    }
                    if (compareState == OnlineCompareState.UploadInProgress)
                    {
                        enable = false;
                        FeedbackService.WriteFeedbackMessage("FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE", DisplayStrategy.SelectivelyScroll, this.WorkingContext, null);
                    }
                    // NotAvailable disables the command without writing a message.
                    if (compareState == OnlineCompareState.NotAvailable)
                    {
                        enable = false;
                    }
                }
            }
            return enable;
        }

        #endregion

        #region Properties
        private bool IsOnline
        {
            get
            {
                IOnlineService service = this.WorkingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
                return service != null && service.IsOnline;
            }
        }
        #endregion

        #region Private methods

        private bool TargetSupportsBlockType(ICoreObject block)
        {
            IPLCLibraryService plcLibSvc = ((IDlc)block.Context).WorkingContext.DlcManager.Load("BlockLogic.PLCLibraryService") as IPLCLibraryService;
            ICoreAttributes attrs = block.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            ICoreTypeObjectAttributes objAttrs = block.GetAttributeSet(typeof(ICoreTypeObjectAttributes)) as ICoreTypeObjectAttributes;

            // Returns true when the PLC library service knows a PLC type for the block's type
            // object ID on the block's target.
            return plcLibSvc.FindPlcType(objAttrs.TypeObjectId, attrs.Target) != null;
        }

        /// <summary>
        /// Get the DB object (Business Logic) from the command
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        private ICoreObject GetCoreObjectFromCmd(ICommand cmd)
        {
            ICoreObject blockIntf = null;
            ICoreObject coreObj = null;

            // Only the first command object is examined; any further selected objects are ignored.
            if (cmd != null && cmd.CommandObjects.Count > 0)
            {
                blockIntf = cmd.CommandObjects[0] as ICoreObject;

                // The object must be of the TechnologicalFeatureData type and must not be deleted,
                // otherwise null is returned.
                if (blockIntf != null && blockIntf.GetObjectType().IsTypeOf(TechnologicalFeatureData.FullName) && !blockIntf.IsDeleted)
                {
                    coreObj = blockIntf;
                }
            }

            return coreObj;
        }


        #endregion

        private void WriteFeedbackMessage(string editorName, string errorMessage)
        {
            // The name is wrapped in a MultiLanguageString and passed as the only message
            // parameter, so the message text can insert it.
            string replaced = new MultiLanguageString(editorName).ToString();
            object[] parameters = new object[] { replaced };
            MessageCellParameters paramsMessageCell = new MessageCellParameters(null, parameters);
            FeedbackService.WriteFeedbackMessage(errorMessage, DisplayStrategy.SelectivelyScroll, this.WorkingContext, paramsMessageCell);
        }
    }
}
