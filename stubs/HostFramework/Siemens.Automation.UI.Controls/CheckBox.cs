// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Siemens.Automation.UI.Controls
{
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public Rectangle AreaRectangle { get; set; }

        public LabelLine LabelLines { get; set; }

        public bool ReadOnly { get; set; }
    }
}
