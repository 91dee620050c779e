/*
 * Links tree-node clipboard commands to PasteTreeNodeHandler. Each path asks CopyPasteUtilities
 * whether the clipboard holds a cut and from which site, compares that site with m_Table, and
 * builds a new handler from those flags. It then opens a destination-site clipboard utility that
 * is disposed when its using block ends. CanPaste combines the base type check with folder
 * compatibility. Paste returns the clipboard objects as the command's return value, or falls back
 * to a text insert when the handler finds no objects.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.Clipboard;
using CommandResult = Siemens.Automation.CommonServices.CommandResult;
using ICommand = Siemens.Automation.CommonServices.ICommand;
using Siemens.Welrator.OpcUa.Base.Transformation;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal class TreeNodeClipboard : CommonClipboard
    {
        public TreeNodeClipboard(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        private bool CanPaste(ICommand command)
        {
            var container = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var sourceSite);
            // object.Equals tolerates null on either side, so a null source site matches a null
            // m_Table.
            bool isSourceAndDestinationEqual = object.Equals(m_Table, sourceSite);
            var handler = new PasteTreeNodeHandler(m_Grid, m_BrowsableFinder, container, isSourceAndDestinationEqual);
            bool paste;
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                paste = handler.IsSelectedNodeCompatibleToClipboardNodes(utility, command);
            }

            return paste;
        }

        public bool CanPaste<TObjectType>(ICommand command, string typeName)
        {
            // Short-circuits, so the folder check, and opening a clipboard utility, happen only
            // after the type check passes.
            return CanPaste<TObjectType>(typeName) && CanPaste(command);
        }

        public void GetObjectsToPaste(ICommand command, out object objects)
        {
            var isCut = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var sourceSite);
            bool isSourceAndDestinationEqual = object.Equals(m_Table, sourceSite);
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                // Uses the same cut and same-site flags as Paste, so both paths see the clipboard
                // the same way.
                new PasteTreeNodeHandler(m_Grid, m_BrowsableFinder, isCut, isSourceAndDestinationEqual).ObjectsToPaste(utility, out objects);
            }
        }

        public override CommandResult Paste(ICommand command, Action<IBrowsable> refresh)
        {
            // The result stays Ok on both branches. Only the return value differs.
            CommandResult commandResult = new CommandResult(CommandReturnCodes.Ok);

            var container = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var sourceSite);
            bool isSourceAndDestinationEqual = object.Equals(m_Table, sourceSite);
            using (IClipboardUtility utility = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                var insertHandler =
                    new PasteTreeNodeHandler(m_Grid, m_BrowsableFinder, container, isSourceAndDestinationEqual);

                if (insertHandler.HasObjects(utility))
                {
                    object names;
                    insertHandler.Paste(utility, out names);
                    commandResult.ReturnValue = names;
                    // The source site is refreshed only when the objects came from a different,
                    // known site and a callback was supplied. For example, a cut from another
                    // table refreshes that table.
                    if (!isSourceAndDestinationEqual && sourceSite != null && refresh != null)
                    {
                        refresh(sourceSite);
                    }
                }
                else
                {
                    // When the clipboard holds no objects, the clipboard text is inserted instead.
                    PasteInsertText(utility, command);
                }

                // Returning inside the using block still disposes the utility after the result is
                // produced.
                return commandResult;
            }
        }
    }
}
