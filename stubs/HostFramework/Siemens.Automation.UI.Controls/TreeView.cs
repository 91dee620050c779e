// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class TreeView : System.Windows.Forms.TreeView
    {
        public bool ShowStatusIcon { get; set; }
    }
}
