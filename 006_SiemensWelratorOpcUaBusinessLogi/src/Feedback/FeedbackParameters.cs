/*
 * Holds a message code, a feedback type and a free text, all fixed at construction. They are
 * exposed only through explicit IFeedbackParameters implementations, so callers must hold the
 * interface type to read them.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    internal class FeedbackParameters : IFeedbackParameters
    {
        private readonly FeedbackMessageCodes m_FeedbackMessageCode;
        private readonly string m_SomeText;
        private readonly FeedbackType m_FeedbackType;


        public FeedbackParameters(FeedbackMessageCodes messageCode, FeedbackType feedbackType, string someText)
        {
            m_FeedbackMessageCode = messageCode;
            m_SomeText = someText;
            m_FeedbackType = feedbackType;
        }

        FeedbackMessageCodes IFeedbackParameters.MessageCode => m_FeedbackMessageCode;

        string IFeedbackParameters.SomeText => m_SomeText;

        FeedbackType IFeedbackParameters.FeedbackType => m_FeedbackType;
    }
}
