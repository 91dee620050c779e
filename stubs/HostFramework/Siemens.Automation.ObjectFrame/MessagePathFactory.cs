// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The message path of a compile or load run: messages go to the feedback context it was given
    /// (the feedback service's default context if none); a message cell stands for the object given.
    /// </summary>
    public class MessagePathFactory : IMessagePathFactory
    {
        public MessagePathFactory(IFeedbackContext feedbackContext)
        {
            FeedbackContext = new Context(feedbackContext);
        }

        public dynamic DisplayStrategy { get; set; } = Siemens.Automation.CommonServices.DisplayStrategy.Feedback;

        public dynamic FeedbackContext { get; set; }

        public dynamic GetMessageCell(params object[] args) => null;

        /// <summary>The feedback context as the run's callers reach it (late bound): the one given.</summary>
        public class Context : IFeedbackContext
        {
            private readonly IFeedbackContext m_Context;

            public Context(IFeedbackContext context)
            {
                m_Context = context;
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, object helpContext = null, IMessageCell parentCell = null)
            {
                return m_Context.Log(resourceBaseName, messageId, displayStrategy, parameters, helpContext, parentCell);
            }

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters) => m_Context.Log(resourceBaseName, messageId, displayStrategy, parameters);

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy) => m_Context.Log(resourceBaseName, messageId, displayStrategy);

            public IMessageCell Log(string resourceBaseName, string messageId, DisplayStrategy displayStrategy, MessageCellParameters parameters, IMessageCell parentMessageCell) => m_Context.Log(resourceBaseName, messageId, displayStrategy, parameters, parentMessageCell);

            public string Name { get => m_Context.Name; set => m_Context.Name = value; }

            public bool SilentMode { get => m_Context.SilentMode; set => m_Context.SilentMode = value; }

            public Siemens.Automation.Basics.MultiLanguageString TitleMultiLanguageString { get => m_Context.TitleMultiLanguageString; set => m_Context.TitleMultiLanguageString = value; }

            public void SetTitle(string titleId, System.Type resourceType, object[] parameters) => m_Context.SetTitle(titleId, resourceType, parameters);

            public void SetTitle(string titleId, System.Type resourceType) => m_Context.SetTitle(titleId, resourceType);

            public void InitActiveMessageList() => m_Context.InitActiveMessageList();

            public void SetShallAddToMessageList(bool shallAdd) => m_Context.SetShallAddToMessageList(shallAdd);

            public bool GetShallDisplayMessageBox(MessageClass messageClass) => m_Context.GetShallDisplayMessageBox(messageClass);

            public void SetShallDisplayMessageBox(MessageClass messageClass, bool shallDisplay) => m_Context.SetShallDisplayMessageBox(messageClass, shallDisplay);

            public void Dispose() => m_Context.Dispose();
        }
    }
}
