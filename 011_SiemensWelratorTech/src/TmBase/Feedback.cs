using Siemens.Automation.CommonServices;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.TechModules.Resources;

namespace Siemens.Welrator.Tech.TmBase
{
	/// <summary>
	/// This class contains methods to manage the automatically dialogs.
	/// </summary>
	class Feedback
	{
		/// <summary>
		/// Enum for the result of an dialog.
		/// </summary>
		public enum DialogResult : short
		{
			/// <summary>
			/// The results are not loaded befor now.
			/// </summary>
			Undef = 0,

			/// <summary>
			/// The dialog ends with Ok or Yes.
			/// </summary>
			Ok = 1,

			/// <summary>
			/// The dialog ends with Cancel or No.
			/// </summary>
			Cancel = 256,
		}

		/// <summary>
		/// The dialog to asked the user to synchronize a channel.
		/// </summary>
		/// <returns>The result of the asked dialog.</returns>
		internal static Feedback.DialogResult ShowSynchronizeChannelDialog()
		{
			// Both dialogs go through ShowDialog, which uses the shared feedback service and a
			// channel title.
			return ShowDialog("FEEDBACK_ID_TM_SYNCRONIZE_TMTO");
		}

		/// <summary>
		/// The dialog to asked from user, if the high speed counter should be activated.
		/// </summary>
		/// <returns>The result of the asked dialog.</returns>
		internal static Feedback.DialogResult ShowActivateHighSpeedCounterDialog()
		{
			return ShowDialog("FEEDBACK_ID_TM_ACTIVATE_HSC");
		}

		/// <summary>
		/// Shows the requested feedback dialog.
		/// </summary>
		/// <param name="messageId">The dialog, that should displayed (will be taked from the configuration
		/// GUI).</param>
		/// <returns>The result of the dialog.</returns>
		private static Feedback.DialogResult ShowDialog(string messageId)
		{
			// Loads the feedback service
			IFeedbackService feedbackService = WorkingContext.ApplicationWorkingContextInBusinessLogic.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;

			// Sets a new title inside the feedback service
			MultiLanguageString oldTitle = feedbackService.DefaultContext.TitleMultiLanguageString;
			// The title is swapped only around this one Log call and restored right after, so
			// other users of the default context keep their own title.
			feedbackService.DefaultContext.SetTitle("Text_Channel", typeof(CommonResource), null);

			// Displays the wanted feedback message
			IMessageCell feedbackResult = feedbackService.DefaultContext.Log("TechModulesFeedbackService", messageId, DisplayStrategy.Dialog, null);

			// Restores the title inside the feedback service
			feedbackService.DefaultContext.TitleMultiLanguageString = oldTitle;

			// Calculates and returns the result
			return Feedback.ConvertResult(feedbackResult.ConfirmationResult);
		}

		/// <summary>
		/// Converts the result of an dialog to an intern tech modules value.
		/// </summary>
		/// <param name="result">The result of an auutomatically dialog.</param>
		/// <returns>The tech modules dialog result.</returns>
		private static Feedback.DialogResult ConvertResult(ConfirmationResult result)
		{
			// Maps confirmations onto three values: No, NoToAll, Cancel and Abort give Cancel; Ok,
			// Yes and YesToAll give Ok; anything else gives Undef.
			switch (result)
			{
				case ConfirmationResult.No:
				case ConfirmationResult.NoToAll:
				case ConfirmationResult.Cancel:
				case ConfirmationResult.Abort:
					return DialogResult.Cancel;

				case ConfirmationResult.Ok:
				case ConfirmationResult.Yes:
				case ConfirmationResult.YesToAll:
					return DialogResult.Ok;

				default:
					return DialogResult.Undef;
			}
		}
	}
}
