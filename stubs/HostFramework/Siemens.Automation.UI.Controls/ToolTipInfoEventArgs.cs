// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    public class ToolTipInfoEventArgs : EventArgs
    {
        public MultiLanguageString ToolTipText { get; set; }

        public object FixedFormattedTipInfo { get; set; }
    }
}
