// Part of the stand-in for the host framework.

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
