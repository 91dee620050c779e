// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackContext : IDisposable
    {
        void Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters);
        Siemens.Automation.Basics.MultiLanguageString TitleMultiLanguageString { get; set; }
        void SetShallDisplayMessageBox(MessageClass messageClass, bool shallDisplay);
    }
}
