// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>Layout settings of a grid part.</summary>
    public class GridLayout
    {
        public bool AllowColumnAutoResize { get; set; }
        public int ColumnWidth { get; set; }
        public bool HorizontalSeparatorsVisible { get; set; }
        public bool ShowColumnGroupSeparators { get; set; }
        public bool VerticalSeparatorsVisible { get; set; }
        public bool WholeHorizontalRoom { get; set; }
    }
}
