/*
 * Warns the user when the Ouc library on a 1200 controller changes between major version 3 or
 * lower and major version 4 or higher. Conversion of the display strings, the major-version test,
 * the feedback-service lookup and the logging sequence mirror the ModBus TCP strategy. Only the
 * message key differs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.LibraryVersionServiceNotification
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification =
         "TIA coupling constraint cannot be overcome")]
    internal class LibraryVersionServiceNotificationStrategyOuc1200 : ILibraryVersionServiceNotificationStrategy
    {
        private readonly IWorkingContext m_WorkingContext;

        internal LibraryVersionServiceNotificationStrategyOuc1200(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        public void LibraryVersionChanged(string displayVersion, string prevDisplayVersion)
        {
            Version newVersion;
            // Both strings must convert. A failure on either side ends the call without feedback.
            if (!WizardUtilities.ConvertDisplayVersion2Version(displayVersion, out newVersion))
                return;
            Version prevVersion;
            if (!WizardUtilities.ConvertDisplayVersion2Version(prevDisplayVersion, out prevVersion))
                return;
            LibraryVersionChanged(newVersion, prevVersion);
        }

        private IFeedbackService LoadFeedbackService()
        {
            // The second argument to Load is true. A result that is not an IFeedbackService
            // becomes null and is handled by the caller.
            return m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService", true) as IFeedbackService;
        }

        private void LibraryVersionChanged(Version newVersion, Version prevVersion)
        {
            // Checking the version pair first means the feedback service is only loaded when a
            // message will actually be logged.
            if (LibraryVersionPairRequiresNoMessage(newVersion, prevVersion))
                return;
            IFeedbackService feedbackService = LoadFeedbackService();
            if (feedbackService == null)
                return;
            LogMessage(feedbackService);
        }

        private static bool LibraryVersionPairRequiresNoMessage(Version newVersion, Version prevVersion)
        {
            // A message is needed only for an upgrade from major ≤3 to ≥4 or a downgrade from ≥4
            // to ≤3. For example, 2.5 to 3.1 returns true and stays silent.
            return (newVersion.Major < 4 || prevVersion.Major > 3) && (newVersion.Major > 3 || prevVersion.Major < 4);
        }

        private static void LogMessage(IFeedbackService feedbackService)
        {
            // The trace-file entry is written to the default context before the interactive
            // context is created.
            feedbackService.DefaultContext.Log("Siemens.Welrator.Evvaza.Communications.Feedback", "OucLibChangedMsg", DisplayStrategy.TraceFileOnly,
                new MessageCellParameters(null, string.Empty, false, null));
            using (IFeedbackContext feedbackContext = feedbackService.CreateFeedbackContext())
            {
                // The message-box flag and the title are both set before Log, so the warning
                // dialog uses the library-version-changed title; here the flag is set before the
                // title.
                feedbackContext.SetShallDisplayMessageBox(MessageClass.Warning, true);
                feedbackContext.TitleMultiLanguageString = new MultiLanguageString("Title_LibVersionChanged", typeof(Communications_Feedback));
                feedbackContext.Log("Siemens.Welrator.Evvaza.Communications.Feedback", "OucLibChangedMsg", DisplayStrategy.Auto,
                    new MessageCellParameters(null, string.Empty, false, null));
            }
        }
    }
}
