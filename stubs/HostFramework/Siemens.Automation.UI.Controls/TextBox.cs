// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class TextBox : System.Windows.Forms.TextBox, System.ComponentModel.ISupportInitialize
    {
        public bool ShouldValidateValue { get; set; }

        public TextBoxEditorStyle TypeEditorStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Shows and reads the bound number in hexadecimal.</summary>
        public bool Hexadecimal { get; set; }

        public bool DisplayContextMenu { get; set; }

        public dynamic PromptText { get; set; }

        public bool ShowPromptText { get; set; }

        public bool ShowUnitText { get; set; }

        public string UnitText { get; set; }

        public BorderWidth BorderWidth { get; set; }
    }
}
