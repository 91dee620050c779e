// Part of the stand-in for the host framework.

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
