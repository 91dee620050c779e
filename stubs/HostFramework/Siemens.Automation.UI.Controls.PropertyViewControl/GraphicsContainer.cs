// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class GraphicsContainer : System.Windows.Forms.Control
    {
        public bool CanDrawFocusLine { get; set; }
        public dynamic Image { get; set; }
        public dynamic ResizeMode { get; set; }
        public bool TabStop { get; set; }
        public dynamic Enabled { get; set; }
        public event EventHandler Click;
        public event EventHandler Disposed;
        public string AccessibleName { get; set; }
        public dynamic Size { get; set; }
        public dynamic Location { get; set; }
    }
}
