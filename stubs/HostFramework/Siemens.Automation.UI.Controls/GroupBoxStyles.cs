// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum GroupBoxStyles
    {
        A,
        DarkGray,
        GroupStyle,
        Header,
        Header1,
        HeadlineAndFrame,
        NameWithValue,
        NoColor,
        Rectangle,
        Style1,
        Title,
        AreaDisplay,
        Border,
        Box,
        BoxStyle,
        Boxed,
        EmphasizedGroup,
        GROUPBOX_NORMAL,
        GroupBox,
        Line,
        Lines,
        NameAndLine,
        NoCaption,
        None,
        Regular,
        ThinLine,
        WithBackground,
        WithTopLine,
        DarkNoBorder,
        Engineering,
        Flat,
        Mixed,
        Plain,
        PlainText,
        Pronounced,
        Standard,
        WithoutFilling,
        shrinkLine
    }
}
