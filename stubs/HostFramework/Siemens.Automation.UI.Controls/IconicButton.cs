// Part of the stand-in for the host framework.
using System.Drawing;
using System;

namespace Siemens.Automation.UI.Controls
{
    public class IconicButton : System.Windows.Forms.Button
    {
        public bool SwitchState { get; set; }
        public Siemens.Automation.Basics.MultiLanguageString MultiLanguageText { get; set; }
        public Image IconNormal { get; set; }
        public Image IconOver { get; set; }
        public Image IconDown { get; set; }
        public Image IconDisabled { get; set; }
        public Image IconDefault { get; set; }
        public IconicButtonLayout ButtonLayout { get; set; }
        public bool SwitchMode { get; set; }
    }
}
