/*
 * Warns the user when the ModBus library changes between major version 3 or lower and major
 * version 4 or higher. Both display strings must convert to Version objects, or the call does
 * nothing. The feedback service is loaded on demand through the working context's DLC manager. The
 * message is written once to the trace file and once through a separate feedback context that can
 * show a warning message box.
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
    internal class LibraryVersionServiceNotificationStrategyModBusTCP : ILibraryVersionServiceNotificationStrategy
    {
        private readonly IWorkingContext m_WorkingContext;

        internal LibraryVersionServiceNotificationStrategyModBusTCP(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
        }

        public void LibraryVersionChanged(string displayVersion, string prevDisplayVersion)
        {
            Version newVersion;
            // If either display string fails to convert, the change is ignored silently with no
            // message or exception.
            if (!WizardUtilities.ConvertDisplayVersion2Version(displayVersion, out newVersion))
                return;
            Version prevVersion;
            if (!WizardUtilities.ConvertDisplayVersion2Version(prevDisplayVersion, out prevVersion))
                return;
            LibraryVersionChanged(newVersion, prevVersion);
        }

        private IFeedbackService LoadFeedbackService()
        {
            // The as-cast yields null when the loaded object is not an IFeedbackService, and the
            // caller then skips logging.
            return m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService", true) as IFeedbackService;
        }

        private void LibraryVersionChanged(Version newVersion, Version prevVersion)
        {
            if (LibraryVersionPairRequiresNoMessage(newVersion, prevVersion))
                return;
            IFeedbackService feedbackService = LoadFeedbackService();
            if (feedbackService == null)
                return;
            LogMessage(feedbackService);
        }

        private static bool LibraryVersionPairRequiresNoMessage(Version newVersion, Version prevVersion)
        {
            // True unless the major version crosses the 3/4 boundary. For example, prev 3.0 to new
            // 4.0 gives (false||false) and returns false, so a message is shown. Prev 4.1 to new
            // 4.2 gives (false||true)&&(true||false), which is true, so no message is shown. Going
            // back from 4.x to 3.x also shows a message.
            return (newVersion.Major < 4 || prevVersion.Major > 3) && (newVersion.Major > 3 || prevVersion.Major < 4);
        }

        private static void LogMessage(IFeedbackService feedbackService)
        {
            // This first entry goes to the default context with TraceFileOnly, so it is recorded
            // without any dialog.
            feedbackService.DefaultContext.Log("Siemens.Welrator.Evvaza.Communications.Feedback", "ModBusLibChangedMsg", DisplayStrategy.TraceFileOnly,
                new MessageCellParameters(null, string.Empty, false, null));
            // A dedicated context carries the title and message-box setting for this message only.
            // The using block disposes it right after logging.
            using (IFeedbackContext feedbackContext = feedbackService.CreateFeedbackContext())
            {
                feedbackContext.TitleMultiLanguageString = new MultiLanguageString("Title_LibVersionChanged", typeof(Communications_Feedback));
                // Warning-class messages logged in this context are allowed to open a message box;
                // the Auto strategy below lets the service decide how to display it.
                feedbackContext.SetShallDisplayMessageBox(MessageClass.Warning, true);
                feedbackContext.Log("Siemens.Welrator.Evvaza.Communications.Feedback", "ModBusLibChangedMsg", DisplayStrategy.Auto,
                    new MessageCellParameters(null, string.Empty, false, null));
            }
        }
    }
}
