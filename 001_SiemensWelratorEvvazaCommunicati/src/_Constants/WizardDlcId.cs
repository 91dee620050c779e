/*
 * Holds two identifiers, NotificationServiceClient and WizardUndoManager, each spelled as the full
 * namespace-qualified class name in a namespace imported above. Renaming either class leaves these
 * strings unchanged.
 */
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._Constants
{
    internal static class WizardDlcId
    {
        public const string NotificationServiceClient = "Siemens.Welrator.Evvaza.Communications.NotificationService.NotificationServiceClient";
        public const string WizardUndoManager = "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.WizardUndoManager";
    }
}
