/*
 * Bridges the UI's online OPC UA support to a communication service, which the working context's
 * DLC manager loads by name, and to a server interface service for each client configuration,
 * which the service factory supplies. An import connects to the chosen endpoint and browses its
 * objects. It wraps each browsed object as a data node over a freshly parsed node set and passes
 * the list to the server interface service. The result goes to the caller's createNewNode
 * delegate, together with two of that service's callbacks. An endpoint search can rewrite the
 * endpoint URLs to the address the user entered, after the user confirms a dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using static Siemens.Automation.CommonServices.FeedbackService;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using ConfirmationResult = Siemens.Automation.CommonServices.ConfirmationResult;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
	internal class OnlineSupportProxy : IOpcUaOnlineSupport
	{
		private const string s_CommunicationServiceDlc = "Siemens.Welrator.OpcUa.Online.Base.OpcUaCommunicationService";

		private readonly IOpcUaCommunicationService m_CommunicationService;

		private readonly IServiceFactory m_ServiceFactory;

		private readonly IWorkingContext m_WorkingContext;

		/// <summary>
		/// Set to true only by an import that finds the service connected, and cleared by
		/// Disconnect and at the start of each import; it is never read back from the service.
		/// </summary>
		private bool m_IsOnline;

		public OpcUaCommunicationEventHandler CommunicationNotification
		{
			get
			{
				return m_CommunicationService.CommunicationNotification;
			}
			set
			{
				m_CommunicationService.CommunicationNotification = value;
			}
		}

		/// <summary>
		/// The as-cast yields null whenever the service's collection is not a List&lt;string&gt;.
		/// </summary>
		public List<string> ServersWithoutDiscoveryUrls => m_CommunicationService.ServersWithoutDiscoveryUrls as List<string>;

		bool IOpcUaOnlineSupport.IsOnline => m_IsOnline;

		bool IOpcUaOnlineSupport.AcceptServerCertificate
		{
			get
			{
				return m_CommunicationService.AcceptServerCertificate;
			}
			set
			{
				m_CommunicationService.AcceptServerCertificate = value;
			}
		}

		string IOpcUaOnlineSupport.LastUsedUri => m_CommunicationService.LastUsedUri;

		public OnlineSupportProxy(IWorkingContext workingContext, IServiceFactory serviceFactory)
		{
			m_WorkingContext = workingContext;
			IDlcManager dlcManager = workingContext.DlcManager;
			// If the load does not return an IOpcUaCommunicationService, the field stays null.
			// Disconnect and the private import check for that, but the property accessors above
			// use it directly.
			m_CommunicationService = dlcManager.Load("Siemens.Welrator.OpcUa.Online.Base.OpcUaCommunicationService") as IOpcUaCommunicationService;
			m_ServiceFactory = serviceFactory;
			m_IsOnline = false;
		}

		void IOpcUaOnlineSupport.ImportOnlineInterface(IEndpointDescription endpointDescription, Action<IEnumerable<UaDataNode>, Action, Func<UaNodeSet, UaInstance, UaDataNode>> createNewNode, string clientConfigurationId)
		{
			// The server interface service is looked up per clientConfigurationId, so each
			// configuration imports into its own interface list.
			IServerInterfaceService service = m_ServiceFactory.GetService<IListNodeFactoryService>().GetService<IServerInterfaceService>(clientConfigurationId);
			List<UaDataNode> nodes = ImportOnlineInterface(endpointDescription, service);
			// The node list passed on can be null: the private import returns null when there is
			// no communication service, nothing was browsed, or there is no server interface
			// service.
			if (createNewNode != null)
			{
				createNewNode(nodes, service.ClearClientInterfaceListHandler, service.CreateNewNode);
			}
		}

		List<IEndpointDescription> IOpcUaOnlineSupport.SearchEndpoints(string serverUri)
		{
			List<IEndpointDescription> endpoints = m_CommunicationService.SearchEndpoints(serverUri, out var hostNameOrIpAddressWasReplaced, out var discoveryUrl).ToList();
			// The && short-circuits, so the dialog appears only when the service reports that it
			// replaced the host name or IP address during discovery.
			if (hostNameOrIpAddressWasReplaced && ShowReplaceHostnameDialog(discoveryUrl, serverUri) == ConfirmationResult.Yes)
			{
				// On Yes, every endpoint gets the URI exactly as the user typed it; any other
				// answer keeps the discovered URLs.
				endpoints.ForEach(delegate(IEndpointDescription e)
				{
					e.EndpointUrl = serverUri;
				});
			}
			return endpoints;
		}

		void IOpcUaOnlineSupport.Disconnect()
		{
			m_IsOnline = false;
			m_CommunicationService?.Disconnect();
		}

		private List<UaDataNode> ImportOnlineInterface(IEndpointDescription endpointDescription, IServerInterfaceService serverInterfaceService)
		{
			if (m_CommunicationService == null)
			{
				return null;
			}
			IOpcUaCommunicationService communicationService = m_CommunicationService;
			IUaXmlParser iUaXmlParser = UaXmlParserFactory.Create();
			// The parsed node set is assigned to the service before connecting, and the same set
			// is later used to wrap every browsed instance.
			iUaXmlParser.ParseStream(null, string.Empty, UaXmlParserOptions.ParseFlags.InformationModel | UaXmlParserOptions.ParseFlags.IgnoreExtensionData);
			iUaXmlParser.ParseStreamsCompleted();
			UaNodeSet uaNodeSet = iUaXmlParser.UaNodeSet;
			communicationService.CurrentNodeSet = uaNodeSet;
			IList<UaInstance> browsedObjects = null;
			try
			{
				// Reset before the connect so a failed or dropped connection never leaves the proxy
				// reporting online.
				m_IsOnline = false;
				// With a null endpoint no connect is attempted, but IsConnected is still checked,
				// so a connection that already exists is browsed.
				if (endpointDescription != null)
				{
					communicationService.Connect(endpointDescription);
				}
				if (communicationService.IsConnected())
				{
					m_IsOnline = true;
					browsedObjects = communicationService.BrowseObjects();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				// The exception is only logged and rethrown; a failed connect leaves m_IsOnline
				// false.
				throw;
			}
			// A null or empty browse result ends the import with null before any node is built.
			if (browsedObjects == null || !browsedObjects.Any())
			{
				return null;
			}
			List<UaDataNode> nodes = browsedObjects.Select((UaInstance i) => new UaDataNode(uaNodeSet, i)).ToList();
			// The nodes are built before this check, so a missing server interface service
			// discards them and returns null.
			if (serverInterfaceService == null)
			{
				return null;
			}
			return serverInterfaceService.ImportOnlineInterface(nodes);
		}

		private ConfirmationResult ShowReplaceHostnameDialog(string discoveryUrl, string enteredServerUrl)
		{
			FeedbackDisplayer feedbackDisplayer = new FeedbackDisplayer(m_WorkingContext);
			string messageId = "Online_ReplacedHostname";
			// The discovered URL comes first and the entered URL second, in the order the
			// message's placeholders receive them.
			object[] messageArgs = new string[2] { discoveryUrl, enteredServerUrl };
			MessageCellParameters parameter = new MessageCellParameters(null, messageArgs);
			// The dialog runs with the Confirm strategy, and only its ConfirmationResult is
			// returned to SearchEndpoints.
			return feedbackDisplayer.LogMessage(messageId, parameter, DisplayStrategy.Confirm, "Online_ReplacedHostname_Title").ConfirmationResult;
		}
	}
}
