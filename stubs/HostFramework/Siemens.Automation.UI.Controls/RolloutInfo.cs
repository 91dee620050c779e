// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class RolloutInfo : Siemens.Automation.Basics.DataBinding.IErrorInfo
    {
        public RolloutInfo()
        {
        }

        public RolloutInfo(params object[] args)
        {
        }

        public dynamic ShowRollOutTip(params object[] args) { return null; }
        public dynamic HideRollOutTip(params object[] args) { return null; }
        public dynamic ErrorText { get; set; }
        public Siemens.Automation.Basics.DataBinding.ErrorState ErrorState { get; set; }
        public int RolloutWidth { get; set; }
        public string ErrorDescription { get; set; }
    }
}
