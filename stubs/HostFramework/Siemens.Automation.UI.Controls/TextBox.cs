// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace Siemens.Automation.UI.Controls
{
    public class TextBox : System.Windows.Forms.TextBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public bool ShouldValidateValue { get; set; }

        public TextBoxEditorStyle TypeEditorStyle { get; set; }
    }
}
