// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public static class MessageBox
    {
        public static dynamic Show(params object[] args) { return null; }
    }
}
