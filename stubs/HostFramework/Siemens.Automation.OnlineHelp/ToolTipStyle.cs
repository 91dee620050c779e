// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.OnlineHelp
{
    public enum ToolTipStyle
    {
        Simple,
        Standard,
        WithCascadedInfo,
        DefaultAll
    }
}
