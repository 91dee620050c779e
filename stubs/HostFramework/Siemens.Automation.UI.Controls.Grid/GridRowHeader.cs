// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>The row header of a grid: its layout and whether it shows and lets rows be reordered.</summary>
    public class GridRowHeader : IGridRowHeader
    {
        public GridLayout GridLayout { get; } = new GridLayout();

        public bool AllowRowReorder { get; set; }

        public bool RowHeaderVisible { get; set; } = true;
    }
}
