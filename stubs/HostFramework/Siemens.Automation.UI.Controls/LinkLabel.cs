// Part of the stand-in for the host framework.
using System;
namespace Siemens.Automation.UI.Controls
{
    public class LinkLabel : System.Windows.Forms.LinkLabel
    {

    
        public dynamic LinkLabelData { get; set; }

        public dynamic MultiLanguageText { get; set; }
    }
}
