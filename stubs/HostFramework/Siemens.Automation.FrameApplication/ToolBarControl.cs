// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public class ToolBarControl : System.Windows.Forms.Control
    {
        public dynamic Bar { get; set; }
    }
}
