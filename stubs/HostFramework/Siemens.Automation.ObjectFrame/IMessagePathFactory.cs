// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public interface IMessagePathFactory
    {
        dynamic DisplayStrategy { get; set; }
        dynamic FeedbackContext { get; set; }
        dynamic GetMessageCell(params object[] args);
    }
}
