// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public enum SelectionMode
    {
        None,
        Row,
        SingleRowSelect,
        CellRange,
        FocusRowMode,
        BodyRows,
        CellSelectOnSingleCell
    }
}
