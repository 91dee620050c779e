/*
 * Checks whether the objects on the clipboard suit the single selected tree folder, and on paste
 * hands those objects back to the caller instead of inserting rows. The compatibility check reads
 * the clipboard through CommonPaste. It then looks for at least one clipboard tree node whose data
 * node matches the folder kind, which is a write, method or read list. Paste unwraps the clipboard
 * entries to IBrowsable objects and returns them through its out value.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.ClipboardService;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.Clipboard
{
    internal class PasteTreeNodeHandler : PasteObjectHandler
    {
        public PasteTreeNodeHandler(IGrid grid, IBrowsableExtension browsableFinder, bool isCutOperation, bool isSourceAndDestinationEqual)
            : base(grid, browsableFinder, isCutOperation, isSourceAndDestinationEqual)
        {
        }

        /// <summary>
        /// True when at least one OpcTreeNode has a data node implementing IMethodList. Items that
        /// are not tree nodes are skipped, and an empty input gives false. The read and write
        /// variants below work the same way.
        /// </summary>
        private static bool IsCompatibleWithMethodList(IEnumerable<IBrowsable> browsables)
        {
            return browsables.OfType<OpcTreeNode>().Select(n => n.DataNode).ToList()
                .OfType<IMethodList>().ToList().Count > 0;
        }

        private static bool IsCompatibleWithReadList(IEnumerable<IBrowsable> browsables)
        {
            return browsables.OfType<OpcTreeNode>().Select(n => n.DataNode).ToList()
                .OfType<IReadList>().ToList().Count > 0;
        }

        private static bool IsCompatibleWithWriteList(IEnumerable<IBrowsable> browsables)
        {
            return browsables.OfType<OpcTreeNode>().Select(n => n.DataNode).ToList()
                .OfType<IWriteList>().ToList().Count > 0;
        }

        public bool IsSelectedNodeCompatibleToClipboardNodes(IClipboardUtility utility, ICommand command)
        {       
            // A null command, null CommandObjects or any count other than one compares unequal to
            // 1, so each of these returns false.
            if (command?.CommandObjects?.Count != 1) return false;
            if (!(command.CommandObjects[0] is OpcTreeNode selectedNode)) return false;
            
            var dataNode = selectedNode.DataNode;
            bool writeListFolder = dataNode is IWriteListFolder;
            bool readListFolder = dataNode is IReadListFolder;
            bool methodListFolder = dataNode is IMethodListFolder;
            
            var list = CommonPaste.GetSelectedObjectsOnClipboard(utility);

            if (list == null || list.Count == 0) return false;

            // Each clipboard entry is unwrapped to its RealObject, and only those that are
            // IBrowsable are kept.
            var names = list.Select(o => o.RealObject).ToList().OfType<IBrowsable>().ToList();
            bool isCompatible = false;
            // The checks run in the order write, method, read, and each assignment overwrites the
            // last. If a node implements several folder interfaces, the read-list result wins. A
            // node that is none of them stays false.
            if (writeListFolder) isCompatible = IsCompatibleWithWriteList(names);
            if (methodListFolder) isCompatible = IsCompatibleWithMethodList(names);
            if (readListFolder) isCompatible = IsCompatibleWithReadList(names);
            return isCompatible;
        }

        public override void Paste(IClipboardUtility utility, out object commandReturnValue)
        {
            // Set to null first, so every early return leaves the caller with null.
            commandReturnValue = null;
            if (!CommonPaste.CanPasteObject(m_Grid, utility)) return;

            var list = CommonPaste.GetSelectedObjectsOnClipboard(utility);
            if (list == null || list.Count == 0) return;

            var names = list.Select(o => o.RealObject).ToList().OfType<IBrowsable>().ToList();

            // The browsables are handed back to the caller. No row is inserted into the grid here.
            commandReturnValue = names;
        }
    }
}
