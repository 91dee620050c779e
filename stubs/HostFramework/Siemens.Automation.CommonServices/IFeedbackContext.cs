// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public interface IFeedbackContext : IDisposable
    {
        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters);
        string Name { get; set; }
        bool SilentMode { get; set; }
        Siemens.Automation.Basics.MultiLanguageString TitleMultiLanguageString { get; set; }
        void SetTitle(string titleId, Type resourceType, object[] parameters);
        void InitActiveMessageList();
        void SetShallAddToMessageList(bool shallAdd);
        bool GetShallDisplayMessageBox(MessageClass messageClass);
        void SetShallDisplayMessageBox(MessageClass messageClass, bool shallDisplay);

        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy);

        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, object helpContext = null, IMessageCell parentCell = null);

        IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, IMessageCell parentMessageCell);

        void SetTitle(string titleId, System.Type resourceType);
    }
}
