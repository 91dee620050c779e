// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class UserControl : System.Windows.Forms.UserControl
    {
        public object ScrollBarCustomizer { get; set; }

        public bool ToolTipRequired { get; set; }

        public dynamic AccessService(params object[] args) { return null; }
    }
}
