/*
 * Shows or logs PIDClassic feedback messages through the platform feedback service loaded from the
 * DLC manager. Callers pass one of the message id constants, a display strategy and optional
 * parameters and title, and get back the resulting message cell.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.Tech.PIDClassic.FB
{
    internal static class FeedbackService
    {
        /// <summary>
        /// Message ids passed as feedbackMessageId; the strings must match ids known to the
        /// "PIDClassic" feedback source.
        /// </summary>
        internal static class Messages
        {
            internal const string OnlineEditorNotAvailable = "FEEDBACK_ID_ONLINE_EDITOR_NOT_AVAILABLE";
            internal const string OfflineEditorNotAvailable = "FEEDBACK_ID_ONFFLINE_EDITOR_NOT_AVAILABLE";
            internal const string LifeListEditorNotAvailable = "FEEDBACK_ID_LIFELIST_EDITOR_NOT_AVAILABLE";
            internal const string MemoryCardEditorNotAvailable = "FEEDBACK_ID_MEMORY_CARD_EDITOR_NOT_AVAILABLE";
            internal const string CommissioningStillInManualMode = "FEEDBACK_COMMISSIONING_IN_MANUAL_MODE";
            internal const string LicenseNotAvailable = "FEEDBACK_ID_NO_LICENSE";
            internal const string NotAllowedForPlc = "MSG_NO_START_FOR_CURR_PLC";
            internal const string RequiredProductsAreNotInstalled = "FEEDBACK_ID_REQUIRED_PRODUCTS_ARE_NOT_INSTALLED";
        }

        /// <summary>
        /// Returns null when the service cannot be loaded; a load result of the wrong type makes
        /// the direct cast throw.
        /// </summary>
        internal static IMessageCell WriteFeedbackMessage(string feedbackMessageId, DisplayStrategy displayStrategy, IWorkingContext workingContext, MessageCellParameters messageCellParameters = null, string msgTitleId = null)
        {
            IMessageCell messageCell = null;

            var feedbackService = (IFeedbackService)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");
            if (feedbackService != null)
            {
                // The title is applied only for a non-empty title id; otherwise the context keeps
                // whatever title it currently has.
                if (!string.IsNullOrEmpty(msgTitleId))
                {
                    feedbackService.DefaultContext.TitleMultiLanguageString = new MultiLanguageString(msgTitleId);                    
                }
                messageCell = feedbackService.DefaultContext.Log("PIDClassic", feedbackMessageId, displayStrategy, messageCellParameters);
                // Clears the title on the shared DefaultContext after logging so that later
                // messages do not inherit it.
                feedbackService.DefaultContext.TitleMultiLanguageString = new MultiLanguageString(string.Empty);
            }
            return messageCell;
        }
    }
}
