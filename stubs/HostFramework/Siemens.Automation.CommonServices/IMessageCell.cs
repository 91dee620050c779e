// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public interface IMessageCell
    {
        ConfirmationResult ConfirmationResult { get; }

        int ErrorCount { get; set; }

        dynamic FeedbackMessageClass { get; set; }

        dynamic TextString { get; set; }
    }
}
