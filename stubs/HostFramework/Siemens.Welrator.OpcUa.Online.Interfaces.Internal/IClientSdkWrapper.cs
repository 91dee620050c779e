// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces.Internal
{
    public interface IClientSdkWrapper
    {
        dynamic ServersWithoutDiscoveryUrls { get; set; }
        dynamic Disconnect(params object[] args);
        dynamic GetEndpointDescriptions(params object[] args);
    }
}
