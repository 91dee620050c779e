// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class LED : System.Windows.Forms.Control
    {
        public LED_Types Type { get; set; }

        public short iState { get; set; }

        public bool State { get; set; }

        public object ScrollBarCustomizer { get; set; }

        public bool ToolTipRequired { get; set; }
        public System.Windows.Forms.AutoScaleMode AutoScaleMode { get; set; }
    }
}
