// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.FormattedText.Model;

namespace Siemens.Automation.Basics.FormattedText
{
    public static class TipInfoFactory
    {
        public static object CreateTipInfo(CascadingToolTip toolTip, object imageStreams) => toolTip;
    }
}
