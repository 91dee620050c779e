// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class TextBox : System.Windows.Forms.TextBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public bool DisplayContextMenu { get; set; }
        public dynamic PromptText { get; set; }
        public bool ShouldValidateValue { get; set; }
        public bool ShowPromptText { get; set; }
        public bool ShowUnitText { get; set; }
        public string UnitText { get; set; }
        public BorderWidth BorderWidth { get; set; }
        public dynamic TypeEditorStyle { get; set; }
    }
}
