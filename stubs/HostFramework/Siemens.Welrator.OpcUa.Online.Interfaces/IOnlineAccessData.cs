// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOnlineAccessData
    {
        dynamic ServerAddress { get; set; }
        dynamic EndpointDescription { get; set; }
        dynamic CertificateIdentifier { get; set; }
        dynamic CertificateLocation { get; set; }
    }
}
