// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class TreeNode : System.Windows.Forms.TreeNode
    {
        public dynamic Style { get; set; }
        public bool ShowStatusIcon { get; set; }
    }
}
