// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ViewManager.SubView
{
    public class CustomLayoutUserControl : System.Windows.Forms.UserControl
    {
        public dynamic Controls { get { return base.Controls; } set { } }
    }
}
