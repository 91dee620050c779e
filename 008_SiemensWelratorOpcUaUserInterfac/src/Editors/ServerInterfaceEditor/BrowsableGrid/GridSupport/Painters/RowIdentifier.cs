/*
 * Classifies a grid row, passed as IBrowsable, by type or by the node it carries. Most checks cast
 * the row to a grid row type, read its DataNode and test one flag on that node. They answer false
 * when the cast fails or the node is null, so callers can pass any browsable, including proxies,
 * without checking its type first.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
    internal static class RowIdentifier
    {
        /// <summary>
        /// Succeeds only when the row is a CommonGridRow whose DataNode is non-null and assignable
        /// to T; for example, a row with a null node gives false for any T.
        /// </summary>
        public static bool IsTypeof<T>(IBrowsable rowIdent) where T : class
        {
            var gridRow = rowIdent as CommonGridRow;
            return gridRow != null && gridRow.DataNode as T != null;
        }

        public static bool IsFolder(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            var browseNode = gridRow == null ? null : gridRow.DataNode;
            // A row that is not a CommonGridRow and a row without a node are both treated as not a
            // folder.
            if (browseNode == null)
            {
                return false;
            }

            return browseNode.IsFolder;
        }

        public static bool IsVariable(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            var browseNode = gridRow == null ? null : gridRow.DataNode;
            return browseNode != null && browseNode.IsVariable;
        }

        public static bool IsMethod(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            var browseNode = gridRow == null ? null : gridRow.DataNode;
            return browseNode != null && browseNode.IsMethod;
        }

        public static bool IsInputOrOutputArgumentFolder(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            var browseNode = gridRow == null ? null : gridRow.DataNode;
            // Either argument flag is enough; a node with neither flag gives false.
            return browseNode != null && (browseNode.IsInputArgument || browseNode.IsOutputArgument);
        }

        public static bool IsArgument(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            var browseNode = gridRow == null ? null : gridRow.DataNode;
            return browseNode != null && browseNode.IsArgument;
        }

        /// <summary>
        /// Unlike the checks above, this one and IsProperty cast to OpcUaCommonServerGridRow and
        /// read its DataNode as IDataNode, so a row of any other type yields false here.
        /// </summary>
        public static bool IsObject(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as OpcUaCommonServerGridRow;
            IDataNode node = gridRow == null ? null : gridRow.DataNode;
            return node != null && node.IsObject;
        }
        public static bool IsProperty(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as OpcUaCommonServerGridRow;
            IDataNode node = gridRow == null ? null : gridRow.DataNode;
            return node != null && node.IsProperty;
        }

        public static bool IsRowEmpty(IBrowsable rowIdent)
        {
            var gridRow = rowIdent as CommonGridRow;
            // Rows that are not CommonGridRow report false, so only a CommonGridRow can be
            // reported as empty.
            if (gridRow == null)
            {
                return false;
            }
            
            return gridRow.IsEmptyRow;
        }

        public static bool IsRowProxy(IBrowsable browsable)
        {
            // Checks only the runtime type and never inspects the proxy's contents; a null
            // argument gives false.
            return browsable is OpcUaGridRowProxy;
        }
    }
}
