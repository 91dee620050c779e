/*
 * Writes a feedback message through a feedback service loaded from the working context's DLC
 * manager, and holds the message ID strings callers pass in. The service is loaded again on every
 * call and is not cached.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Lang.Modbus.MB_RED_CLIENT
{
    /// <summary>
    /// This class provides general methods for access to the feedback service.
    /// </summary>
    internal static class FeedbackService
    {
        /// <summary>
        /// Returns the logged message cell, or null when no service could be loaded;
        /// messageCellParameters may be left out and is then passed on as null.
        /// </summary>
        internal static IMessageCell WriteFeedbackMessage(
            string feedbackMessageId,
            DisplayStrategy displayStrategy, 
            IWorkingContext workingContext,  
            MessageCellParameters messageCellParameters = null)
        {
            IMessageCell retVal = null;

            // The explicit cast throws if the loaded object is not an IFeedbackService, while a
            // null result passes through as null.
            IFeedbackService feedbackService = (IFeedbackService)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");

           if (feedbackService != null)
            {
                // Every message goes to the default context with the fixed string "ModbusTCP" as
                // first argument.
                retVal = feedbackService.DefaultContext.Log("ModbusTCP", feedbackMessageId, displayStrategy, messageCellParameters);
            }

            return retVal;
        }
           
        /// <summary>
        /// Constant IDs to pass as feedbackMessageId.
        /// </summary>
        internal static class Messages
        {  
            public const string OnlineEditorNotAvailable = "FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE";
            public const string OfflineEditorNotAvailable = "FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE";
            public const string LifeListEditorNotAvailable = "FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE";
            public const string MemoryCardEditorNotAvailable = "FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE";
            public const string CommissioningStillInManualMode = "FEEDBACK_COMMISSIONING_IN_MANUAL_MODE";
            public const string LicenseNotAvailable = "FEEDBACK_ID_NO_LICENSE";
            public const string NotAllowedForPLC = "MSG_NO_START_FOR_CURR_PLC";
            public const string RequiredProductsAreNotInstalled = "FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED";
        }
    }
}
