// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class ClientHelperApi : Siemens.Welrator.OpcUa.Online.Interfaces.Internal.IClientSdkWrapper
    {
        public dynamic Disconnect(params object[] args) { return default; }
        /// <summary>The stand-in reaches no server: no endpoint is found.</summary>
        public IEnumerable<IEndpointDescription> GetEndpointDescriptions(string serverAddress, out bool endpointNeedsUpdate, out string discoveryUrl)
        {
            endpointNeedsUpdate = false;
            discoveryUrl = serverAddress;
            return new List<IEndpointDescription>();
        }
        public dynamic ServersWithoutDiscoveryUrls { get; set; }
    }
}
