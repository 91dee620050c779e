// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public enum PropertyValueKeys
    {
        DivCtrlIcon_Disabled,
        DivCtrlIcon_Enabled,
        DivCtrlIcon_Hot,
        DivCtrlIcon_Pressed,
        ImageGeneric,
        ImageOfflineDisabled,
        ImageOfflineEnabled,
        ImageOnline,
        HoverIcon = DivCtrlIcon_Hot,
        InvalidIcon = DivCtrlIcon_Disabled,
        NormalIcon = DivCtrlIcon_Enabled,
        SelectedIcon = DivCtrlIcon_Pressed
    }
}
