/*
 * Defines a user-facing exception for the OPC UA business logic that always reports under one
 * fixed service id, handing a message id and multilingual parameters to the UserException base.
 */
using System;
using System.Runtime.Serialization;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Exceptions
{
    [Serializable]
    sealed class OpcUaBusinessLogicException : UserException
    {
        const string s_ServiceId = "Welrator.OpcUa.Feedback"; //not translatable

        public OpcUaBusinessLogicException(string messageId, params MultilingualText[] messageParameters)
            : base(s_ServiceId, messageId, messageParameters)
        { }

        public OpcUaBusinessLogicException(string messageId, MultilingualText[] messageParameters, Exception innerException)
            : base(s_ServiceId, messageId, messageParameters, innerException)
        { }

        /// <summary>
        /// Rebuilds the exception from serialized data, which a Serializable exception needs when
        /// deserialized.
        /// </summary>
        public OpcUaBusinessLogicException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        { }
    }
}
