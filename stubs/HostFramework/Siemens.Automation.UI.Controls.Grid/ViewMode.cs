// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public enum ViewMode
    {
        Attribute,
        Autostretch,
        Detail,
        LeftBorderOnly,
        List,
        NormalMode,
        PrintLayout
    }
}
