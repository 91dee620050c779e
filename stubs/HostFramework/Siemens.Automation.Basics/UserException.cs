// Part of the stand-in for the host framework.
using System;
using System.Runtime.Serialization;

namespace Siemens.Automation.Basics
{
    public class UserException : RecoverableException
    {

        public UserException(string feedbackServiceId, string messageId, params object[] parameters) : base(feedbackServiceId, messageId, parameters)
        {
            FeedbackServiceId = feedbackServiceId;
            MessageId = messageId;
            Parameters = parameters;
        }

        public string FeedbackServiceId { get; }

        public string MessageId { get; }

        public object[] Parameters { get; }

        public UserException()
        {
        }

        public UserException(string serviceId, string messageId, object[] messageParameters, Exception innerException)
            : base(serviceId, messageId, messageParameters, innerException)
        {
        }

        protected UserException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
