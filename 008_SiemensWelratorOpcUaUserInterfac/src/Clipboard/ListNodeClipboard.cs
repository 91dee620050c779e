/*
 * Decides whether rows on the clipboard may be pasted onto the row the command targets. The public
 * CanPaste first applies the CommonClipboard type check for the given type name; only if that
 * passes does it build a PasteListNodeHandler configured with the cut state and with whether the
 * cut source is this table, and ask it for compatibility through a destination-site clipboard
 * utility that is disposed afterwards.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Welrator.OpcUa.Base.BusinessLogic;
using Siemens.Welrator.OpcUa.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.Base.Transformation;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal class ListNodeClipboard : CommonClipboard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListNodeClipboard" /> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public ListNodeClipboard(IServiceProvider serviceProvider) : base(serviceProvider)
        {
        }

        private bool CanPaste(ICommand command)
        {
            // True when the extended clipboard objects include a browsable whose type name
            // contains the model type's name; that browsable is returned in source.
            var isCut = CopyPasteUtilities.IsCutOperation(m_WorkingContext, m_TypeOfModel, out var source);

            var isSourceAndDestinationEqual = Equals(m_Table, source);

            var handler = new PasteListNodeHandler(m_Grid, m_BrowsableFinder, isCut, isSourceAndDestinationEqual);

            using (var utilityDestinationSite = ClipboardUtility.CreateDestinationSiteUtility(m_WorkingContext))
            {
                var result = handler.IsSelectedNodeCompatibleToClipboardNodes(utilityDestinationSite, command);
                return result;
            }
        }

        public bool CanPaste(ICommand command, string typeName)
        {
            // The && short-circuits, so no clipboard utility or handler is created when the type
            // check fails.
            return CanPaste<IBrowsable>(typeName) && CanPaste(command);
        }
    }
}
