/*
 * Checks whether a single selected grid row can receive the rows currently on the clipboard. The
 * command must carry exactly one object, either an OpcUaCommonGridRow or an OpcUaGridRowProxy; the
 * clipboard's selected objects are then unwrapped to their real objects, and the paste counts as
 * compatible when at least one of them is an OpcUaCommonGridRow. Pasting itself is left to
 * PasteObjectHandler.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal class PasteListNodeHandler : PasteObjectHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteListNodeHandler"/> class.
        /// </summary>
        /// <param name="grid">The Grid.</param>
        /// <param name="browsableFinder">The browsable finder.</param>
        /// <param name="isCutOperation">if set to <c>true</c> [is cut operation].</param>
        /// <param name="isSourceAndDestinationEqual">if set to <c>true</c> [is source and destination equal].</param>
        public PasteListNodeHandler(IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }

        /// <summary>
        /// Only the count matters: Select keeps null DataNode values, so every OpcUaCommonGridRow
        /// counts. Two common rows plus one other browsable give a count of 2 and true.
        /// </summary>
        private bool IsCompatibleWithDataNodes(IEnumerable<IBrowsable> browsables)
        {
            var dataNodes = browsables.OfType<OpcUaCommonGridRow>().Select(n => n.DataNode).ToList();
            return dataNodes.Count > 0;
        }

        /// <summary>
        /// Reads index 0 without a bounds check; IsSelectedNodeCompatibleToClipboardNodes calls it
        /// only after confirming exactly one command object.
        /// </summary>
        private bool IsProxyRow(ICommand command)
        {
            return command.CommandObjects[0] is OpcUaGridRowProxy;
        }

        private bool IsCommonGridRow(ICommand command)
        {
            return command.CommandObjects[0] is OpcUaCommonGridRow;
        }

        public bool IsSelectedNodeCompatibleToClipboardNodes(IClipboardUtility utility, ICommand command)
        {
            // With a null CommandObjects, ?.Count gives null, and null != 1 is true, so the
            // command is rejected before any indexing.
            if (command == null || command.CommandObjects?.Count != 1)
            {
                return false;
            }

            if (!(IsCommonGridRow(command) || IsProxyRow(command)))
            {
                return false;
            }

            var clipboardObjects = GetSelectedObjectsOnClipboard(utility);
            if (clipboardObjects == null || clipboardObjects.Count == 0)
            {
                return false;
            }

            // Real objects that are not IBrowsable are dropped before the row-type check.
            var browsables = clipboardObjects.Select(o => (object)o.RealObject).OfType<IBrowsable>().ToList();
            return IsCompatibleWithDataNodes(browsables);
        }
    }
}
