// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class Button : System.Windows.Forms.Button
    {
        public dynamic MultiLanguageText { get; set; }
        public dynamic ShowIcon { get; set; }
        public dynamic IconNormal { get; set; }
        public dynamic IconDisabled { get; set; }
    }
}
