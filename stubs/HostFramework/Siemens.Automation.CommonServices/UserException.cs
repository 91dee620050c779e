// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices
{
    public class UserException : Exception
    {
        public UserException(string feedbackServiceId, string messageId, params object[] parameters) : base(messageId)
        {
            FeedbackServiceId = feedbackServiceId;
            MessageId = messageId;
            Parameters = parameters;
        }

        public string FeedbackServiceId { get; }

        public string MessageId { get; }

        public object[] Parameters { get; }
    }
}
