// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class IndentationIconStringCellPainter : StringCellPainter
    {
        public bool ShowLeftArea { get; set; }
        public dynamic LeftSideImage { get; set; }
    }
}
