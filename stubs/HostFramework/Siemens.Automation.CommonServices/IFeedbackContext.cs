// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackContext : IDisposable
    {
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters);
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy);
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, object helpContext = null, IMessageCell parentCell = null);
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, IMessageCell parentMessageCell);
        Siemens.Automation.Basics.MultiLanguageString TitleMultiLanguageString { get; set; }
        void SetTitle(string titleId, System.Type resourceType);
    }
}
