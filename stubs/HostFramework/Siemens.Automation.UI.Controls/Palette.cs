// Part of the stand-in for the host framework.
using System.Windows.Forms;
using System;

namespace Siemens.Automation.UI.Controls
{
    public class Palette : System.Windows.Forms.Panel
    {
        public dynamic HeaderHeight { get; set; }
        public bool Collapsed { get; set; }
        public dynamic ContainerHeight { get; set; }
        public event EventHandler CollapsedChanged;
        public dynamic Caption { get; set; }
        public Control ChildContainer { get; set; }
    }
}
