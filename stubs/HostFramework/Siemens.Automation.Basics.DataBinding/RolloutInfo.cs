// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public class RolloutInfo : IErrorInfo
    {

        public string ErrorDescription { get; set; }

        public ErrorState ErrorState { get; set; }

        public RolloutInfo()
        {
        }

        public RolloutInfo(params object[] args)
        {
        }

        public dynamic ShowRollOutTip(params object[] args) { return null; }

        public dynamic HideRollOutTip(params object[] args) { return null; }

        public dynamic ErrorText { get; set; }

        public int RolloutWidth { get; set; }
    }
}
