// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Controls
{
    public class GraphicsContainer : System.Windows.Forms.Panel
    {
        public bool ButtonMode { get; set; }

        public bool CanDrawFocusLine { get; set; }

        public Image DisabledImage { get; set; }

        public Image DownImage { get; set; }

        public Image NormalImage { get; set; }

        public Image OverImage { get; set; }

        public Image Image
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public GraphicsContainerResizeModes ResizeMode { get; set; }

        public bool UseVisualStyleBackColor { get; set; }
    }
}
