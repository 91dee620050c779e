// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public interface IGridTreeListView
    {
        dynamic ExpandRow(params object[] args);
        dynamic ExpandAllRows(params object[] args);
    }
}
