using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.Evvaza.Communications.Resources;

namespace Siemens.Welrator.Evvaza.Communications._CommandHandler
{
    /// <summary>
    /// Central location for generic operations of command implementations.
    /// </summary>
    static class WizardCommandUtilities
    {
        /// <summary>
        /// Builds the UndoDescription from the ResourceID "Undo_" followed by the last component
        /// of the Command ID.
        /// </summary>
        /// <param name="command">Command to get Undo description for.</param>
        /// <param name="simpleDescription">Undo description for title.</param>
        /// <param name="detailedDescription">Undo description for details.</param>
        /// <param name="tooltipText">Undo description for tooltip.</param>
        internal static void GetUndoDescription(ICommand command,
            out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            string fullCommandID = command.CommandID;
            // Takes the text after the last dot, so "A.B.Wizard_SetLocalPort" gives
            // "Undo_Wizard_SetLocalPort". With no dot, LastIndexOf returns -1 and the whole ID is
            // used.
            string sCommandIDName = fullCommandID.Substring(fullCommandID.LastIndexOf('.') + 1);
            string resourceID = "Undo_" + sCommandIDName;

            simpleDescription = new MultiLanguageString(resourceID, typeof(Resources.Communications));
            // All three outputs refer to the same MultiLanguageString instance.
            tooltipText = detailedDescription = simpleDescription;
        }
    }
}
