// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public enum CertificateLocation
    {
        None,
        WithName,
        Private,
        OpcUaClient,
        PC
    }
}
