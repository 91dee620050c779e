// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Exceptions
{
    public class OpcUaCommunicationException : Exception
    {
        public OpcUaCommunicationException()
        {
        }

        public OpcUaCommunicationException(params object[] args)
        {
        }

        public dynamic StatusCode { get; set; }
    }
}
