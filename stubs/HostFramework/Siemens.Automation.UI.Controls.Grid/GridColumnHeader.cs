// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class GridColumnHeader
    {
        public bool AllowColumnReorder { get; set; }

        public bool ColumnHeaderVisible { get; set; } = true;

        public System.Collections.Generic.List<Column> Columns { get; } = new System.Collections.Generic.List<Column>();
    }
}
