// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class IndentationIconStringCellPainter : StringCellPainter
    {
        public IndentationIconStringCellPainter()
        {
        }

        public IndentationIconStringCellPainter(params object[] args)
        {
        }

        public bool ShowLeftArea { get; set; }
        public dynamic LeftSideImage { get; set; }
    }
}
