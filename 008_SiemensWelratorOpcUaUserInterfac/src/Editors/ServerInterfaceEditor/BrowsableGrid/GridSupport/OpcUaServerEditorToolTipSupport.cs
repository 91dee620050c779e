using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport
{
    /// <summary>
    /// Tool tip support of the server interface editors: the column headers show the
    /// "toolTip_" text of their column from the server editor resources.
    /// </summary>
    internal class OpcUaServerEditorToolTipSupport : IToolTipSupport
    {
        public GridParts SensitiveGridParts
        {
            get { return GridParts.Column; }
        }

        public ToolTipInfo CreateBodyToolTipInfo(IGrid body, GridToolTipInfoEventArgs e)
        {
            return new ToolTipInfo(e.Cell.ColumnIdentifier);
        }

        public ToolTipInfo CreateColumnHeaderToolTipInfo(IGridColumnHeader columnHeader, GridToolTipInfoEventArgs e)
        {
            return new ToolTipInfo(new MultiLanguageString("toolTip_" + e.Cell.ColumnIdentifier, typeof(ServerEditor)));
        }

        public ToolTipInfo CreateRowHeaderToolTipInfo(IGridRowHeader rowHeader, GridToolTipInfoEventArgs e)
        {
            return new ToolTipInfo(e.Cell.ColumnIdentifier);
        }
    }
}
