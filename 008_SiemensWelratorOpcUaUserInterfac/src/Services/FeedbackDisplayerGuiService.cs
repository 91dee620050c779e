/*
 * Shows feedback messages from the OPC UA editor through a FeedbackDisplayer taken from the
 * service provider at construction. The public entry point picks between a custom message box,
 * which embeds a custom control dialog and turns the button the user chose into a FeedbackResult
 * option, and a plain info message that always yields option None. Each result also carries the
 * message cell that was displayed.
 */
using System;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.UserInterface.CustomerMessageBox;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// Shows GUI specific feedback for OpcUaEditor. It has a dependency to the corresponding business layer service, to check<br></br>
    /// if all necessary checks are performed before showing the GUI feedback. This service cannot be located in the BL, because the GUI<br></br>
    /// controls need to be present.
    /// </summary>
    internal class FeedbackDisplayerGuiService
    {
        #region Private members

        /// <summary>
        /// Resolved once from the service provider; every ShowFeedback overload displays through
        /// it.
        /// </summary>
        readonly FeedbackDisplayer m_FeedbackDisplayer;
        #endregion

        #region Construction and destruction
        public FeedbackDisplayerGuiService(IServiceProvider serviceProvider)
        {
            m_FeedbackDisplayer = serviceProvider.GetService<FeedbackDisplayer>();
        }
        #endregion

        #region Public functions

        public IFeedbackResult ShowFeedback(IFeedbackParameters parameters)
        {
            // Only the CustomMessageBox type uses SomeText, as the object name shown in the custom
            // control.
            if (parameters.FeedbackType == FeedbackType.CustomMessageBox)
            {
                return ShowFeedback(parameters.MessageCode, parameters.SomeText);
            }

            return ShowFeedback(parameters.MessageCode);
        }

        public IFeedbackResult ShowFeedback(FeedbackMessageCodes messageCode, string objectName)
        {
            string selection;
            IMessageCell messageCell = ShowFeedback(messageCode, objectName, out selection);

            FeedbackResult.Options feedbackOption = FeedbackResult.Options.None;
            // The control's return value maps "Button1" to Option1 and "Button2" to Option2; any
            // other value, including null, stays None.
            if (selection == "Button1")
            {
                feedbackOption = FeedbackResult.Options.Option1;
            }
            else if (selection == "Button2")
            {
                feedbackOption = FeedbackResult.Options.Option2;
            }

            FeedbackResult feedbackResult = new FeedbackResult(feedbackOption, messageCell);
            return feedbackResult;
        }

        public IFeedbackResult ShowFeedback(FeedbackMessageCodes messageCode)
        {
            FeedbackResult feedbackResult = new FeedbackResult(FeedbackResult.Options.None, m_FeedbackDisplayer.DisplayInfoMessage(messageCode));
            return feedbackResult;
        }
        #endregion

        #region Private functions
        private IMessageCell ShowFeedback(FeedbackMessageCodes messageCode, string objectName, out string selection)
        {
            // The control instance is kept so its ReturnValue can be read once DisplayInfoMessage
            // has returned; it travels to the message together with the object name as custom
            // data.
            FeedbackMessageCustomControlDlc feedbackMessageCustomControlDlc = new FeedbackMessageCustomControlDlc();
            object[] customControlData = { objectName, feedbackMessageCustomControlDlc };
            var messageParameters = new MessageCellParameters(null, "", true, customControlData);
            IMessageCell messageCell = m_FeedbackDisplayer.DisplayInfoMessage(messageCode, messageParameters);

            selection = feedbackMessageCustomControlDlc.ReturnValue;

            return messageCell;
        }
        #endregion
    }
}
