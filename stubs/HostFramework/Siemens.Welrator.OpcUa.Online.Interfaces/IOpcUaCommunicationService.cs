// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOpcUaCommunicationService
    {
        dynamic Disconnect(params object[] args);
        /// <summary>Connects to the server of the endpoint.</summary>
        void Connect(IEndpointDescription endpointDescription);
        dynamic CurrentNodeSet { get; set; }
        dynamic IsConnected(params object[] args);
        dynamic BrowseObjects(params object[] args);
        dynamic CommunicationNotification { get; set; }
        dynamic ServersWithoutDiscoveryUrls { get; set; }
        dynamic AcceptServerCertificate { get; set; }
        dynamic LastUsedUri { get; set; }
        IEnumerable<IEndpointDescription> SearchEndpoints(string serverUri, out bool hostNameOrIpAddressWasReplaced, out string discoveryUrl);
    }
}
