// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public class ConfirmationResults
    {
        public static dynamic CancelOrNo { get; set; }
    }
}
