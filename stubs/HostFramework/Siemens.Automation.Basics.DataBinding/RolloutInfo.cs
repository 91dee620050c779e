// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public class RolloutInfo : IErrorInfo
    {

        public string ErrorDescription { get; set; }

        public ErrorState ErrorState { get; set; }
    }
}
