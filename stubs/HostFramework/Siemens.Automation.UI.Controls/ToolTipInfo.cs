// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>A tooltip of a control: its text, an optional cascaded info and the request raised before it shows.</summary>
    public class ToolTipInfo
    {
        public ToolTipInfo()
        {
        }

        public ToolTipInfo(MultiLanguageString toolTipText, MultiLanguageString cascadedInfo = null)
        {
            ToolTipText = toolTipText;
            CascadedInfo = cascadedInfo;
        }

        public MultiLanguageString ToolTipText { get; set; }

        public MultiLanguageString CascadedInfo { get; set; }

        public int ToolTipWidth { get; set; }

        public Control Control { get; private set; }

        public event EventHandler<ToolTipInfoEventArgs> ToolTipInfoRequest;

        public void AutoConnect(Control control) => Control = control;

        public void SetToolTip(Control control) => Control = control;

        /// <summary>Asks the listeners for the tooltip text, as the control does before showing it.</summary>
        public ToolTipInfoEventArgs Request()
        {
            var args = new ToolTipInfoEventArgs { ToolTipText = ToolTipText };
            ToolTipInfoRequest?.Invoke(Control, args);
            return args;
        }

        public dynamic ToolTipStandardText { get; set; }

        public dynamic CascadedTipInfo { get; set; }

        public dynamic HelpID { get; set; }

    }
}
