// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum LabelStyle
    {
        None,
        Default,
        Normal,
        NormalStyle,
        Left,
        HeadLine,
        DisplayLabel,
        AutoEllipsis,
        Text,
        Auto,
        Label,
        LabelNormal,
        NoControlBackColor,
        OnError,
        Plain,
        Standard,
        SuperScript,
        AutoText,
        CommissioningLabel,
        EnglishStyle,
        Flat,
        LabelFont,
        NoChanges,
        ParameterName,
        System,
        Textfeld = Text
    }
}
