/*
 * Provides the grid's tooltips. Body and row header cells show the column identifier itself, while
 * column headers show a localized "toolTip_" resource together with a help id.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  internal class GridToolTipSupport : IToolTipSupport, IGridPartSensitiveSupport
  {
    public GridParts SensitiveGridParts => GridParts.RowHeader | GridParts.Body;

    public ToolTipInfo CreateBodyToolTipInfo(IGrid body, GridToolTipInfoEventArgs e)
    {
      return new ToolTipInfo((MultiLanguageString) e.Cell.ColumnIdentifier);
    }

    public ToolTipInfo CreateColumnHeaderToolTipInfo(IGridColumnHeader columnHeader, GridToolTipInfoEventArgs e)
    {
      // For the column "NodeName", the help key becomes "help_ClientEditor_NodeName" and the text
      // key becomes "toolTip_NodeName".
      string helpId = HelpIds.GetHelpId("help_ClientEditor_"+e.Cell.ColumnIdentifier);
      return new ToolTipInfo(new MultiLanguageString("toolTip_" + e.Cell.ColumnIdentifier, typeof(ClientEditor)), helpId);
    }

    public ToolTipInfo CreateRowHeaderToolTipInfo(IGridRowHeader rowHeader, GridToolTipInfoEventArgs e)
    {
      return new ToolTipInfo((MultiLanguageString) e.Cell.ColumnIdentifier);
    }
  }
}
