// Part of the stand-in for the host framework.
using System;
namespace Siemens.Automation.UI.Controls
{
    public class Label : System.Windows.Forms.Label
    {
    
        public dynamic Theme { get; set; }
        public dynamic MultiLanguageText { get; set; }
    }
}
