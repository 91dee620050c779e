// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class CustomLayoutUserControl : System.Windows.Forms.UserControl
    {
        public dynamic Controls { get; set; }
        public dynamic AccessibleName { get; set; }
        public event EventHandler SizeChanged;
        public event EventHandler Disposed;
    }
}
