// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Online.Interfaces;

namespace Siemens.Welrator.OpcUa.Online.Base
{
    /// <summary>
    /// The OPC UA communication service (DLC id = class name). The servers it reaches are the project's objects whose
    /// attribute OpcUaServerAddress names the address (a controller with its OPC UA server): a search finds the server's
    /// endpoint, a connection is made to it, and a browse reads the nodes of the server's interfaces (the nodesets the
    /// project holds under it) into the current nodeset. No network is used.
    /// </summary>
    public class OpcUaCommunicationService : StandInDlc, IOpcUaCommunicationService
    {
        /// <summary>The endpoint of the last Connect.</summary>
        public IEndpointDescription Endpoint { get; private set; }

        public dynamic Disconnect(params object[] args)
        {
            Endpoint = null;
            m_Server = null;
            return null;
        }

        /// <summary>Connects to the server of the endpoint; where the project has none at its address, the server is not reached.</summary>
        public void Connect(IEndpointDescription endpointDescription)
        {
            m_Server = FindServer(endpointDescription?.EndpointUrl as string);
            if (m_Server == null)
            {
                Endpoint = null;
                // Bad_CommunicationError: no server answers at the address
                throw new Siemens.Welrator.OpcUa.Base.Exceptions.OpcUaCommunicationException { StatusCode = 0x80050000u };
            }
            // a secure channel to the server is opened only with the server's certificate trusted
            if (endpointDescription.ServerCertificate != null && !AcceptServerCertificate)
            {
                m_Server = null;
                Endpoint = null;
                // Bad_CertificateUntrusted
                throw new Siemens.Welrator.OpcUa.Base.Exceptions.OpcUaCommunicationException { StatusCode = 0x801A0000u };
            }
            Endpoint = endpointDescription;
            LastUsedUri = endpointDescription.EndpointUrl;
        }

        public dynamic CurrentNodeSet { get; set; }

        public dynamic IsConnected(params object[] args) => m_Server != null;

        /// <summary>The instances at the top of the server's address space: its interfaces' nodesets read into the current nodeset.</summary>
        public dynamic BrowseObjects(params object[] args)
        {
            if (m_Server == null)
            {
                return null;
            }
            var nodeSet = CurrentNodeSet as UaNodeSet ?? new UaNodeSet();
            CurrentNodeSet = nodeSet;
            foreach (CoreBlob nodeset in m_Server.Descendants().Select(o => o.GetAttribute("ServerInterfaceFile")).OfType<CoreBlob>())
            {
                using (var stream = nodeset.GetStream())
                {
                    new UaXmlParser(nodeSet).ParseStream(stream, string.Empty, UaXmlParserOptions.ParseFlags.InformationModel);
                }
            }
            return nodeSet.Roots.OfType<UaInstance>().ToList<UaInstance>();
        }

        public dynamic CommunicationNotification { get; set; }

        public dynamic ServersWithoutDiscoveryUrls { get; set; } = new List<string>();

        public dynamic AcceptServerCertificate { get; set; } = false;

        public dynamic LastUsedUri { get; set; } = string.Empty;

        /// <summary>
        /// The endpoints of the server at the address (none where the project has no server there): one without security,
        /// one signed and encrypted that offers the server's certificate.
        /// </summary>
        public IEnumerable<IEndpointDescription> SearchEndpoints(string serverUri, out bool hostNameOrIpAddressWasReplaced, out string discoveryUrl)
        {
            LastUsedUri = serverUri;
            hostNameOrIpAddressWasReplaced = false;
            discoveryUrl = serverUri;
            CoreObject server = FindServer(serverUri);
            if (server == null)
            {
                return Enumerable.Empty<IEndpointDescription>();
            }
            return new List<IEndpointDescription>
            {
                new EndpointDescription
                {
                    EndpointUrl = server.GetAttribute("OpcUaServerAddress") as string,
                    ApplicationName = server.Name,
                    SecurityMode = "None",
                    SecurityPolicyUri = "http://opcfoundation.org/UA/SecurityPolicy#None"
                },
                new EndpointDescription
                {
                    EndpointUrl = server.GetAttribute("OpcUaServerAddress") as string,
                    ApplicationName = server.Name,
                    SecurityMode = "SignEncrypt",
                    SecurityPolicyUri = "http://opcfoundation.org/UA/SecurityPolicy#Basic256Sha256",
                    ServerCertificate = CertificateOf(server)
                }
            };
        }

        private readonly Dictionary<CoreObject, byte[]> m_ServerCertificates = new Dictionary<CoreObject, byte[]>();

        /// <summary>The server's certificate (DER), self-signed, made when the server is first asked for it.</summary>
        private byte[] CertificateOf(CoreObject server)
        {
            if (!m_ServerCertificates.TryGetValue(server, out byte[] certificate))
            {
                m_ServerCertificates[server] = certificate = Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade.MakeCertificate("CN=" + server.Name).RawData;
            }
            return certificate;
        }

        private CoreObject m_Server;

        /// <summary>The project's server at the address: the object whose OpcUaServerAddress has the address's scheme, host and port.</summary>
        private CoreObject FindServer(string address)
        {
            if (string.IsNullOrEmpty(address) || !Uri.TryCreate(address, UriKind.Absolute, out Uri uri))
            {
                return null;
            }
            // the project the host opened (its context is the persistence the working context provides)
            var project = (WorkingContext?.DlcManager.Load(typeof(CorePersistence).FullName) as CoreContext)?.Project;
            return project?.AllObjects.FirstOrDefault(o =>
                Uri.TryCreate(o.GetAttribute("OpcUaServerAddress") as string ?? string.Empty, UriKind.Absolute, out Uri own)
                && own.Scheme == uri.Scheme && string.Equals(own.Host, uri.Host, StringComparison.OrdinalIgnoreCase) && own.Port == uri.Port);
        }
    }
}
