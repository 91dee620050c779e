// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class StringCellPainter : CellPainter
    {
    
        public virtual Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Siemens.Automation.Basics.MultiLanguageString UnitText { get; set; }
        public bool ShowUnitText { get; set; }
        public bool ShowLeftArea { get; set; }
    }
}
