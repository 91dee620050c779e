// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum ShowIcon
    {
        TextOnly,
        IconOnly,
        IconAndText,
        None,
        BeforeText,
        AfterText,
        IconNormal,
        No,
        Disabled,
        DontShowIcon,
        IconInCenter,
        Normal,
        Icon
    }
}
