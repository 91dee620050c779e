// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public static class StandardViewDataFactory
    {
        public static dynamic Create(params object[] args) { return null; }
    }
}
