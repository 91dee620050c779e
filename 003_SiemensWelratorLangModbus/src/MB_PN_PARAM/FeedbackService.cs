/*
 * Logs feedback messages under the fixed source "ModbusTCP" through the common feedback service,
 * which is loaded from the working context's DLC manager on each call. The nested Messages class
 * holds the message ID strings that callers pass in.
 */
using Siemens.Automation.Basics;
using System;
using System.Windows.Forms;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.Modbus.MB_PN_PARAM
{
    static class FeedbackService
    {
        /// <summary>
        /// Callers pass these ID constants as feedbackMessageId; the values are resource-style keys
        /// and are passed on unchanged.
        /// </summary>
        internal static class Messages
        {
            public const String OnlineEditorNotAvailable = "FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE";
            public const String OfflineEditorNotAvailable = "FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE";
            public const String LifeListEditorNotAvailable = "FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE";
            public const String MemoryCardEditorNotAvailable = "FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE";
            public const String CommissioningStillInManualMode = "FEEDBACK_COMMISSIONING_IN_MANUAL_MODE";
            public const String LicenseNotAvailable = "FEEDBACK_ID_NO_LICENSE";
            public const String NotAllowedForPLC = "MSG_NO_START_FOR_CURR_PLC";
            public const String RequiredProductsAreNotInstalled = "FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED";            
        }
        #region internal methods

        /// <summary>
        /// Returns the cell produced by Log, or null when no feedback service is available.
        /// messageCellParameters defaults to null and is forwarded as given.
        /// </summary>
        internal static IMessageCell WriteFeedbackMessage(String feedbackMessageId, DisplayStrategy displayStrategy, IWorkingContext workingContext, MessageCellParameters messageCellParameters = null)
        {
            IMessageCell feedbackMessageCell = null;
            // The service is looked up by its full type name and cast on every call; nothing is
            // cached between calls.
            IFeedbackService feedbackService = (IFeedbackService)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");

            // When loading yields null, nothing is logged and null is returned, so callers must
            // allow for a null cell.
            if (feedbackService != null)
                feedbackMessageCell = feedbackService.DefaultContext.Log("ModbusTCP", feedbackMessageId, displayStrategy, messageCellParameters);
            return feedbackMessageCell;
        }

        #endregion
    }
}
