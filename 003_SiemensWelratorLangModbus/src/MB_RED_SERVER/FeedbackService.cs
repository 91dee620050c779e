namespace Siemens.Welrator.Lang.Modbus.MB_RED_SERVER
{
    #region <<< Using Directives >>>

    using Siemens.Automation.Basics;
    using Siemens.Automation.CommonServices;
    #endregion

    /// <summary>
    /// Provides "feedback message handling", i.e. adding feedback messages
    /// </summary>
    internal static class FeedbackService
    {
        #region <<< Internal methods >>>

        /// <summary>
        /// Logs a certain feedback message ID.
        /// </summary>
        /// <param name="feedbackMessageId">The id of the feedback message.</param>
        /// <param name="displayStrategy">The display strategy of the feedback message.</param>
        /// <param name="workingContext">The current working context</param>
        /// <param name="messageCellParameters">Any parameters that should be printed into the feedback message.</param>
        /// <returns>
        /// A <see cref="IMessageCell"/> that corresponds to the logged message
        /// </returns>
        internal static IMessageCell WriteFeedbackMessage(string feedbackMessageId, DisplayStrategy displayStrategy, IWorkingContext workingContext, MessageCellParameters messageCellParameters = null)
        {
            // Stays null when the feedback service cannot be loaded, so callers must handle a null
            // result.
            IMessageCell messageCell = null;
            // The service is looked up by its full type name on every call, and that string must
            // match the registered name exactly.
            IFeedbackService feedbackSvc = (IFeedbackService)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");

            if (feedbackSvc != null)
            {
                // "ModbusTCP" is the source name given to every message logged here. The message
                // id must be one of the ids in Messages below, and parameters may be null.
                messageCell = feedbackSvc.DefaultContext.Log("ModbusTCP", feedbackMessageId, displayStrategy, messageCellParameters);
            }

            return messageCell;
        }
        #endregion



        /// <summary>
        /// These ids are the strings that the feedback service looks up, so their text has to stay
        /// as it is even where it looks misspelled.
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
