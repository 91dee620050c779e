// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Exceptions
{
    public class OpcUaCommunicationException : Exception
    {
        public OpcUaCommunicationException()
        {
        }

        /// <summary>The status code comes first (then an inner exception, where given).</summary>
        public OpcUaCommunicationException(params object[] args)
        {
            StatusCode = args != null && args.Length > 0 ? args[0] : null;
        }

        public dynamic StatusCode { get; set; }
    }
}
