// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class Selection
    {
        public dynamic CheckRowSelected(params object[] args) { return null; }
        public dynamic IsSingleWholeRowSelected(params object[] args) { return null; }
        public dynamic SelectionAreaList { get; set; }
        public dynamic Last { get; set; }
        public dynamic Clear(params object[] args) { return null; }
        public dynamic FirstSelectedAreaConsideringDefaultSelection { get; set; }
    }
}
