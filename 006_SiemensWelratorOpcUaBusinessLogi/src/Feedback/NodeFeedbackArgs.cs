/*
 * Feedback argument types: one tied to a node under the feedback message group, one meaning plain
 * success.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    internal class NodeFeedbackArgs : FeedbackArgs
    {
        public NodeFeedbackArgs(bool success, string messageId, FeedbackMessageCodes messageCode, object node) 
            : base (success, FeedbackDisplayer.m_ServiceFeedback, messageId, messageCode, node)
        {

        }
    }

    internal class SuccessFeedback : FeedbackArgs
    {
        /// <summary>
        /// Success with empty ids, the None code and no node.
        /// </summary>
        public SuccessFeedback() 
            : base (true, string.Empty, string.Empty, FeedbackMessageCodes.None, null)
        {

        }
    }
}
