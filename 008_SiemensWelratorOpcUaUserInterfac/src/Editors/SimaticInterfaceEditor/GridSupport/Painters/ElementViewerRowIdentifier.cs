/*
 * Static tests that classify a grid row by its runtime type and by the type of its data node. Each
 * test answers false, not throwing, when the row is not of the type it checks.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Painters
{
    internal static class ElementViewerRowIdentifier
    {
        public static bool IsNodeTypeof<T>(IBrowsable rowIdent) where T : class
        {
            var opcUaListElementGridRow = rowIdent as OpcUaElementGridRow;
            // True only when the row is an OpcUaElementGridRow and its DataNode is a T; a null
            // DataNode gives false.
            return (opcUaListElementGridRow?.DataNode as T) != null;
        }

        public static bool IsSimaticNodeTypeof(IBrowsable rowIdent, WelratorInterfaceNodeTypes nodeType)
        {
            OpcUaElementGridRow row = rowIdent as OpcUaElementGridRow;
            return row != null && row.NodeType == nodeType;
        }

        public static bool IsRowEmpty(IBrowsable rowIdent)
        {
            CommonGridRow gridRow = rowIdent as CommonGridRow;

            if (gridRow == null)
            {
                return false;
            }

            // A CommonGridRow reports its own empty flag; any other row type counts as not empty.
            return gridRow.IsEmptyRow;
        }

        public static bool IsRowProxy(IBrowsable browsable)
        {
            return browsable is OpcUaGridRowProxy;
        }
    }
}
