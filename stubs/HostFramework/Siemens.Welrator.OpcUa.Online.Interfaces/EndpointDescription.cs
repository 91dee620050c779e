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
            // a copy of another endpoint description
            if (args != null && args.Length == 1 && args[0] is IEndpointDescription other)
            {
                ClientCertificate = other.ClientCertificate;
                ApplicationName = other.ApplicationName;
                EndpointUrl = other.EndpointUrl;
                SecurityMode = other.SecurityMode;
                SecurityPolicyUri = other.SecurityPolicyUri;
                ServerCertificate = other.ServerCertificate;
            }
        }

        public dynamic ClientCertificate { get; set; }
        public dynamic ApplicationName { get; set; }
        public dynamic EndpointUrl { get; set; }
        public dynamic SecurityMode { get; set; }
        public dynamic SecurityPolicyUri { get; set; }
        public dynamic ServerCertificate { get; set; }
    }
}
