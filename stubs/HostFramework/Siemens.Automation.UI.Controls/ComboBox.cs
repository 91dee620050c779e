// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public dynamic ImageList { get; set; }
        public bool DisplayIcons { get; set; }
        public dynamic AddImageToItem(params object[] args) { return null; }
        public bool ReadOnly { get; set; }
        public dynamic PromptText { get; set; }
        public bool ShowPromptText { get; set; }
    }
}
