// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class ToolTipInfo
    {
        public ToolTipInfo()
        {
        }

        public ToolTipInfo(params object[] args)
        {
        }

        public dynamic AutoConnect(params object[] args) { return null; }
        public event EventHandler<ToolTipInfoEventArgs> ToolTipInfoRequest;
        public dynamic ToolTipStandardText { get; set; }
        public dynamic CascadedTipInfo { get; set; }
        public dynamic HelpID { get; set; }
        public dynamic SetToolTip(params object[] args) { return null; }
    }
}
