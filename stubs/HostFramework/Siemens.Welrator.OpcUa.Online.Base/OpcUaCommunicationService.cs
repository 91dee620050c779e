// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace Siemens.Welrator.OpcUa.Online.Base
{
    /// <summary>
    /// The OPC UA communication service (DLC id = class name). The stand-in reaches no server: a search finds no
    /// endpoint, and a connection is only remembered, never live.
    /// </summary>
    public class OpcUaCommunicationService : IOpcUaCommunicationService, IDlc
    {
        /// <summary>The endpoint of the last Connect.</summary>
        public IEndpointDescription Endpoint { get; private set; }

        public dynamic Disconnect(params object[] args)
        {
            Endpoint = null;
            return null;
        }

        public void Connect(IEndpointDescription endpointDescription) => Endpoint = endpointDescription;

        public dynamic CurrentNodeSet { get; set; }

        public dynamic IsConnected(params object[] args) => false;

        public dynamic BrowseObjects(params object[] args) => null;

        public dynamic CommunicationNotification { get; set; }

        public dynamic ServersWithoutDiscoveryUrls { get; set; } = new List<string>();

        public dynamic AcceptServerCertificate { get; set; } = false;

        public dynamic LastUsedUri { get; set; } = string.Empty;

        public IEnumerable<IEndpointDescription> SearchEndpoints(string serverUri, out bool hostNameOrIpAddressWasReplaced, out string discoveryUrl)
        {
            LastUsedUri = serverUri;
            hostNameOrIpAddressWasReplaced = false;
            discoveryUrl = serverUri;
            return Enumerable.Empty<IEndpointDescription>();
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
