// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Cell
    {
        public dynamic AssociatedRow { get; set; }
        public dynamic AssociatedColumn { get; set; }
    }
}
