// Part of the stand-in for the host framework.
using System;
using System.Runtime.Serialization;

namespace Siemens.Automation.Basics
{
    /// <summary>An error the user can recover from: a message id of a service with its parameters.</summary>
    [Serializable]
    public class RecoverableException : Exception
    {
        public RecoverableException(params object[] args)
        {
        }
        public RecoverableException()
        {
        }

        public RecoverableException(string serviceId, string messageId, params object[] messageParameters)
            : base(messageId)
        {
            ServiceId = serviceId;
            MessageId = messageId;
            MessageParameters = messageParameters;
        }

        public RecoverableException(string serviceId, string messageId, object[] messageParameters, Exception innerException)
            : base(messageId, innerException)
        {
            ServiceId = serviceId;
            MessageId = messageId;
            MessageParameters = messageParameters;
        }

        protected RecoverableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public string ServiceId { get; }

        public string MessageId { get; }

        public object[] MessageParameters { get; }
    }
}
