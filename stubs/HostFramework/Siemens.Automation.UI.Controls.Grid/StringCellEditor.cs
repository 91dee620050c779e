// Part of the stand-in for the host framework.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class StringCellEditor : CellEditor
    {
    
        protected virtual Control CreateEditorControl() { return default; }
        public virtual Color ForeColor { get; set; }
        protected virtual void Editor_GotFocus(object sender, EventArgs e) { }
    }
}
