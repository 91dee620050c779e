// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Online.Interfaces.Internal
{
    public interface IClientSdkWrapper
    {
        dynamic ServersWithoutDiscoveryUrls { get; set; }
        dynamic Disconnect(params object[] args);
        IEnumerable<IEndpointDescription> GetEndpointDescriptions(string serverAddress, out bool endpointNeedsUpdate, out string discoveryUrl);
    }
}
