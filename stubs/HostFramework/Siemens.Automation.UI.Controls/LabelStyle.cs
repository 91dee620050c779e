// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.UI.Controls
{
    public enum LabelStyle
    {
        None, Default, Normal, NormalStyle, Left, HeadLine, DisplayLabel, AutoEllipsis,
        AutoText,
        CommissioningLabel,
        EnglishStyle,
        Flat,
        LabelFont,
        NoChanges,
        ParameterName,
        Plain,
        System,
        Auto,
        Label,
        LabelNormal,
        NoControlBackColor,
        OnError,
        Standard,
        SuperScript
    }
}
