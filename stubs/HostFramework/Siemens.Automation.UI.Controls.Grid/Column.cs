// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Column
    {
        public dynamic Identifier { get; set; }
        public dynamic Visible { get; set; }
        public dynamic Width { get; set; }
    }
}
