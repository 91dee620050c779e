// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class PictureBox : System.Windows.Forms.PictureBox
    {
    }
}
