// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Grid : System.Windows.Forms.Control
    {
        public dynamic BaseControl { get; set; }
        public dynamic Body { get; set; }
        public dynamic RowHeader { get; set; }
        public dynamic SelectionManager { get; set; }
        public bool AllowDrag { get; set; }
        public dynamic ColumnHeader { get; set; }
    }
}
