// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class ToolTipInfoEventArgs : EventArgs
    {
        public dynamic ToolTipText { get; set; }
        public dynamic FixedFormattedTipInfo { get; set; }
    }
}
