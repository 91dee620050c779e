// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class EndpointDescription : IEndpointDescription
    {
        public EndpointDescription()
        {
        }

        public EndpointDescription(params object[] args)
        {
        }

        public dynamic ClientCertificate { get; set; }
        public dynamic ApplicationName { get; set; }
        public dynamic EndpointUrl { get; set; }
        public dynamic SecurityMode { get; set; }
        public dynamic SecurityPolicyUri { get; set; }
        public dynamic ServerCertificate { get; set; }
    }
}
