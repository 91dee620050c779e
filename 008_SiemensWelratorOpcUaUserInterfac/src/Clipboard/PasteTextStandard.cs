/*
 * Pastes clipboard text into a grid. Insert builds a new InsertTextStandard over the grid, the
 * stored browsable extension and the caller's row creator, hands it the clipboard utility and
 * command, and reports Ok. Paste checks its arguments, asks the textual copy-paste handler whether
 * the clipboard's formatter cache can be pasted, then pastes it and maps the outcome to Ok or
 * Failed.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using CommandResult = Siemens.Automation.CommonServices.CommandResult;
using ICommand = Siemens.Automation.CommonServices.ICommand;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal abstract class PasteTextStandard
    {
        /// <summary>
        /// Set once in the constructor and passed to every InsertTextStandard that Insert creates.
        /// </summary>
        private readonly IBrowsableExtension BrowsableExtension;
        /// <summary>
        /// Replaced on every Insert call, so it holds only the helper from the most recent insert.
        /// </summary>
        private InsertTextStandard InsertTextStandard;

        protected PasteTextStandard(IBrowsableExtension browsableFinder)
        {
            BrowsableExtension = browsableFinder;
        }

        public CommandResult Insert(IGrid grid, IClipboardUtility utility, ICommand command, RowCreator rowCreator)
        {
            // The result is Ok whatever InsertTextStandard.Insert does, unless that call throws.
            CommandResult result = new CommandResult(CommandReturnCodes.Ok);
            InsertTextStandard = new InsertTextStandard(grid, BrowsableExtension, rowCreator);
            InsertTextStandard.Insert(utility, command);
            return result;
        }

        public CommandResult Paste(IBrowsableGridTextualCopyPasteHandler copyPasteHandler, IClipboardUtility utility,
            ICommand command)
        {
            return DoPasteTextual(copyPasteHandler, utility, command);
        }

        public bool CanPasteTextual(IBrowsableGridTextualCopyPasteHandler copyPasteHandler,
            IClipboardUtility utility)
        {
            // Only the handler is checked here. When called through DoPasteTextual, the utility
            // has already been checked for null.
            if (copyPasteHandler == null) throw new ArgumentNullException(nameof(copyPasteHandler));
            return copyPasteHandler.CanPaste(utility.FormatterCache);
        }

        private CommandResult DoPasteTextual(IBrowsableGridTextualCopyPasteHandler copyPasteHandler,
            IClipboardUtility utility, ICommand command)
        {
            if (command == null) throw new ArgumentNullException(nameof(command));
            if (utility == null) throw new ArgumentNullException(nameof(utility));
            if (copyPasteHandler == null) throw new ArgumentNullException(nameof(copyPasteHandler));

            // A failed capability check returns Failed without attempting the paste.
            if (!CanPasteTextual(copyPasteHandler, utility))
                return new CommandResult(CommandReturnCodes.Failed, null);

            // A paste that returns false also maps to Failed. Only a successful paste yields Ok.
            if (copyPasteHandler.Paste(utility.FormatterCache) == false)
                return new CommandResult(CommandReturnCodes.Failed);
            return new CommandResult(CommandReturnCodes.Ok, null);
        }
    }
}
