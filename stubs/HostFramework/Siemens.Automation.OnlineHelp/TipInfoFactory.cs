// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.OnlineHelp
{
    public static class TipInfoFactory
    {
        public static object CreateTipInfo(CascadingToolTip toolTip, object imageStreams) => toolTip;
    }
}
