// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackContext : IDisposable
    {
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters);
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy);
    }
}
