using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    /// <summary>
    /// Base for copying grid content as text through a textual copy-paste handler.
    /// </summary>
    internal abstract class CopyTextStandard
    {
        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <param name="copyPasteHandler">The copy paste data provider for textual copy paste support.</param>
        /// <param name="utility">The utility.</param>
        /// <param name="command">The command.</param>
        /// <returns>The result of the operation.</returns>
        public CommandResult Copy(IBrowsableGridTextualCopyPasteHandler copyPasteHandler, IClipboardUtility utility, ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            if (utility == null)
            {
                throw new ArgumentNullException("utility");
            }

            if (copyPasteHandler == null)
            {
                throw new ArgumentNullException("copyPasteHandler");
            }

            return CopyTextual(copyPasteHandler, command, utility);
        }

        /// <summary>
        /// Copies the textual.
        /// </summary>
        /// <param name="copyPasteHandler">The copy paste data provider for textual copy paste support.</param>
        /// <param name="command">The command.</param>
        /// <param name="utility">The utility.</param>
        /// <returns>The result of the operation.</returns>
        private CommandResult CopyTextual(IBrowsableGridTextualCopyPasteHandler copyPasteHandler, ICommand command, IClipboardUtility utility)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            if (utility == null)
            {
                throw new ArgumentNullException("utility");
            }

            if (copyPasteHandler == null)
            {
                throw new ArgumentNullException("copyPasteHandler");
            }

            // The handler writes into the utility's formatter cache; a false result shows a
            // message box and reports the command as cancelled instead of raising an error.
            var copyTextResult = copyPasteHandler.ProvideCopyData(utility.FormatterCache);
            if (!copyTextResult)
            {
                copyPasteHandler.ShowCannotProvideCopyDataMessageBox();
            }

            return copyTextResult ? new CommandResult(CommandReturnCodes.NoError) : new CommandResult(CommandReturnCodes.Cancel);
        }

        /// <summary>
        /// Determines whether this instance [can copy textual].
        /// </summary>
        /// <param name="copyPasteHandler">The copy paste data provider for textual copy paste support.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can copy textual]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCopyTextual(IBrowsableGridTextualCopyPasteHandler copyPasteHandler)
        {
            return copyPasteHandler.CanProvideCopyData();
        }
    }
}
