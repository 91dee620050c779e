/*
 * Pairs a chosen option with an IMessageCell result. Both are fixed at construction and read
 * through IFeedbackResult, and the nested Options enum maps None, Option1 and Option2 to 0, 1 and
 * 2.
 */
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    internal class FeedbackResult : IFeedbackResult
    {
        public FeedbackResult(FeedbackResult.Options option, IMessageCell result)
        {
            Option = option;
            Result = result;
        }

        #region IFeedbackResult Members

        public Options Option { get; }

        public IMessageCell Result { get; }

        #endregion

        public enum Options
        {
            None = 0,
            Option1 = 1,
            Option2 = 2,
        }
    }
}
