// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackService
    {
        IFeedbackContext DefaultContext { get; }
        IFeedbackContext CreateFeedbackContext();
        IList<string> Messages { get; }
        IMessageCell CreateMessageCell(string serviceId, string messageId, object title, MessageCellParameters parameters);
    }
}
