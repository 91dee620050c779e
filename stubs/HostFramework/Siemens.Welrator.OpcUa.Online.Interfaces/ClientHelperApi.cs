// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class ClientHelperApi : Siemens.Welrator.OpcUa.Online.Interfaces.Internal.IClientSdkWrapper
    {
        public dynamic Disconnect(params object[] args) { return default; }
        public dynamic GetEndpointDescriptions(params object[] args) { return default; }
        public dynamic ServersWithoutDiscoveryUrls { get; set; }
    }
}
