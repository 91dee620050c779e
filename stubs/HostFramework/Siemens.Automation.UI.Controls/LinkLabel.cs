// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls
{
    public class LinkLabel : System.Windows.Forms.LinkLabel
    {

    
        public dynamic LinkLabelData { get; set; }

        public dynamic MultiLanguageText { get; set; }
    }
}
