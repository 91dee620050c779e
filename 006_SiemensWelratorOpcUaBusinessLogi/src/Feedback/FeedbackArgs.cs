/*
 * Carries the outcome of a service step as a read-only record. It holds a success flag, service
 * and message identifiers, a message code and an arbitrary node object. The constructor sets all
 * of them once.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Feedback
{
    class FailFeedback : FeedbackArgs
    {
        /// <summary>
        /// Failure preset: success is false, both identifiers are empty, the code is None and there
        /// is no node.
        /// </summary>
        public FailFeedback():base(false, "", "", FeedbackMessageCodes.None, null)
        {
        }
    }

    internal class FeedbackArgs  
    {
        public string ServiceId { get; private set; }

        public string MessageId { get; private set; }

        public bool Success { get; private set; }

        public object Node { get; private set; }

        public FeedbackMessageCodes MessageCode { get; private set; }

        public FeedbackArgs(bool success, string serviceId, string messageId,
            FeedbackMessageCodes messageCode, object node)
        {
            ServiceId = serviceId;
            MessageId = messageId;
            Success = success;
            MessageCode = messageCode;
            Node = node;
        }
    }
}
