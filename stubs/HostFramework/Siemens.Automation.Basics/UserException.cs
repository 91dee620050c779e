// Part of the stand-in for the host framework.
using System;
using System.Runtime.Serialization;

namespace Siemens.Automation.Basics
{
    /// <summary>A recoverable error caused by the user's input.</summary>
    [Serializable]
    public class UserException : RecoverableException
    {
        public UserException()
        {
        }

        public UserException(string serviceId, string messageId, params object[] messageParameters)
            : base(serviceId, messageId, messageParameters)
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
