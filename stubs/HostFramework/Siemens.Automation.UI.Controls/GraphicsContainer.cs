// Part of the stand-in for the host framework.
using System;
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

        public bool TabStop { get; set; }

        /// <summary>
        /// Hides Control.Enabled, so setting it here only stores the value and the panel stays
        /// enabled, unlike WinForms.
        /// </summary>
        public dynamic Enabled { get; set; }

        public event EventHandler Click;

        public event EventHandler Disposed;

        public string AccessibleName { get; set; }

        public dynamic Size { get; set; }

        public dynamic Location { get; set; }
    }
}
