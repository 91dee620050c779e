/*
 * Logs feedback messages for this editor through the common feedback service that the working
 * context's DLC manager loads. Messages holds the IDs that callers pass to WriteFeedbackMessage,
 * which logs them under the "ModbusTCP" source.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Lang.Modbus.MB_CP_PARAM
{
    internal static class FeedbackService
    {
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

        /// <summary>
        /// Returns the logged message cell, or null when the loaded object is missing or is not an
        /// IFeedbackService, so callers must handle a null result; workingContext itself must not
        /// be null.
        /// </summary>
        internal static IMessageCell WriteFeedbackMessage(string feedbackMessageId, DisplayStrategy displayStrategy, IWorkingContext workingContext, MessageCellParameters messageCellParameters = null)
        {
            IMessageCell presentation = null;
            // The "as" cast gives null instead of throwing when the loaded object has some other
            // type, and that null skips the logging step below.
            IFeedbackService myFeedbackService = workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
            if (myFeedbackService != null)
            {
                presentation = myFeedbackService.DefaultContext.Log("ModbusTCP", feedbackMessageId, displayStrategy, messageCellParameters);
            }
            return presentation;
        }

       
    }
}
