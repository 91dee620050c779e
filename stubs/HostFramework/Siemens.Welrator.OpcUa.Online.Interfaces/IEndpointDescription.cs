// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IEndpointDescription
    {
        dynamic EndpointUrl { get; set; }
        dynamic SecurityPolicyUri { get; set; }
        dynamic SecurityMode { get; set; }
        dynamic ClientCertificate { get; set; }
        dynamic ApplicationName { get; set; }
        dynamic ServerCertificate { get; set; }
    }
}
