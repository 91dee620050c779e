// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public class DialogWindow : System.Windows.Forms.Form
    {
        public bool ShowCloseButton { get; set; }
    }
}
