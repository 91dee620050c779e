// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Siemens.Automation.UI.Controls
{
    public class RadioButton : System.Windows.Forms.RadioButton
    {
        public Rectangle AreaRectangle { get; set; }

        public LabelLine LabelLines { get; set; }

        public bool ReadOnly { get; set; }
    }
}
