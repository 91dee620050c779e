// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.UI.Controls
{
    public enum ShowIcon
    {
        None, BeforeText, AfterText,
        IconNormal,
        No,
        Disabled,
        DontShowIcon,
        IconInCenter,
        Normal
    }
}
