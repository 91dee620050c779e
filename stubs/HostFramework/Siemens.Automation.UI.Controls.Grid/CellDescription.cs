// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class CellDescription
    {
        public CellDescription()
        {
        }

        public CellDescription(params object[] args)
        {
        }

        public dynamic CellPainter { get; set; }
        public dynamic CellEditor { get; set; }
        public dynamic CellRestriction { get; set; }
    }
}
