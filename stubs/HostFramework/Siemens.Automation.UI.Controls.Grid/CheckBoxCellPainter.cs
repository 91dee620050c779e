// Part of the stand-in for the host framework.
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>Paints a cell as a check box: where it sits, how it shows and the value it stands for.</summary>
    public class CheckBoxCellPainter : CellPainter
    {
        public Alignment CheckBoxAlignment { get; set; } = Alignment.Middle;

        public CheckState CheckedState { get; set; }

        public CheckState CheckValue { get; set; }

        /// <summary>The value the cell shows.</summary>
        public object CellValue { get; private set; }

        public void SetCellValue(object value)
        {
            CellValue = value;
        }
    }
}
