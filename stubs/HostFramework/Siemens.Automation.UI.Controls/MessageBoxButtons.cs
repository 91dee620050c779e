// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum MessageBoxButtons
    {
        OK
    }
}
