// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackContext : IDisposable
    {
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters);

        MultiLanguageString TitleMultiLanguageString { get; set; }
    }
}
