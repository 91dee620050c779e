// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    /// <summary>A logged message: its id and the message it was logged under.</summary>
    public class MessageCell : IMessageCell
    {
        public MessageCell(string messageId, IMessageCell parent)
        {
            MessageId = messageId;
            Parent = parent;
        }

        public string MessageId { get; }

        public IMessageCell Parent { get; }

        public dynamic ConfirmationResult { get; set; }

        public int ErrorCount { get; set; }

        ConfirmationResult IMessageCell.ConfirmationResult { get { return ConfirmationResult; } }

        public dynamic TextString { get; set; }

        public dynamic FeedbackMessageClass { get; set; }
    }
}
