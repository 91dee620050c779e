using System;
using System.Security.Cryptography.X509Certificates;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.Base.Exceptions;
using Siemens.Welrator.OpcUa.Base.Online;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Online.Enums;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using IOpcUaService = Siemens.Welrator.OpcUa.BusinessLogic.Base.IOpcUaService;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
	/// <summary>
	/// Resolves its navigation service, DLC manager and event observer from the view, so a null
	/// view leaves them null and only the calls guarded by "?." stay usable.
	/// </summary>
	internal class PlcConnector
	{
		private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
		private readonly IDlcManager m_DlcManager;
		private readonly IView m_View;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="view">The current view.</param>
		/// <param name="coreObjectId">The models core object id.</param>
		/// <param name="payload">The action payload provided by the online interaction window</param>
		public PlcConnector(IView view, string coreObjectId, [CanBeNull] IOnlineAccessDialogPayload payload)
		{
			m_View = view;
			var workingContext = view?.GetService(typeof(IWorkingContext)) as IWorkingContext;
			m_DlcManager = workingContext?.DlcManager;
			m_ObjectFrameNavigationService = view?.GetService(typeof(IObjectFrameNavigationService)) as IObjectFrameNavigationService;

			OnlineAccessDialogPayload = payload;
			CoreObjectId = coreObjectId;
		}

		/// <summary>
		/// Disconnects the client from OpcUa server.
		/// </summary>
		public void GoOffline()
		{
			var uriAdress = GetServerAddress();
			var args = new EventNotification(NotificationType.DisconnectFromOpcServer, ViewType.Interface, ClientInterfaceListTypes.Types.AllServerEndpointGroup, uriAdress);
			EventObserver?.Notify(args);
		}

		/// <summary>
		/// Reads the OPC UA arguments and connects with ClientInterfaceEditor to server.
		/// </summary>
		public bool GoOnline()
		{
			//dependency hold
			SetSessionIdentifier();

			// Every value below is null-propagated, so a missing payload skips the import and the
			// result rests only on the endpoint URL.
			var onlineAccessDialogPayload = OnlineAccessDialogPayload;
			var accessDialogOnlinePayload = onlineAccessDialogPayload?.AssociatedCoreObject?.Id.ToString();
			var onlineAccessData = onlineAccessDialogPayload?.OnlineAccessData;
			IEndpointDescription lastUsedEndpoint = new EndpointDescription(onlineAccessData?.EndpointDescription);
			var importer = GetView("Interface").GetService<IDescriptionImporter>();

			if (importer != null && onlineAccessData != null)
			{
				try
				{
					// A last-used endpoint that no longer matches a registered endpoint is
					// reported with the same status code as a failed security check, so the user
					// sees the security message.
					if (!LastUsedEndpointIsValid(lastUsedEndpoint))
					{
						throw new OpcUaCommunicationException(0x80130000, null);
					}

					// The stored certificate is fetched only when it lives on the PC and its
					// identifier parses as an unsigned integer; otherwise the endpoint keeps no
					// client certificate.
					if (onlineAccessData.CertificateLocation == CertificateLocation.PC && 
						uint.TryParse(onlineAccessData.CertificateIdentifier, out var certificateId))
					{
						lastUsedEndpoint.ClientCertificate = GetCertificate(accessDialogOnlinePayload, certificateId);
					}
					importer.ImportOnlineDescription(lastUsedEndpoint);
				}
				catch (Exception exception)
				{
					// Any failure, including the certificate lookup, is turned into a user message
					// and reported as not online.
					HandleOpcUaOnlineImportError(exception, accessDialogOnlinePayload, lastUsedEndpoint.EndpointUrl);
					return false;
				}
			}

			// Without an importer or access data this still returns true whenever the endpoint
			// carries a URL, even though nothing was imported.
			return string.IsNullOrEmpty(lastUsedEndpoint.EndpointUrl) == false;
		}

		/// <summary>
		/// Returns null on every missing step: empty object id, no DLC manager, unknown core
		/// object, no facade, no method data or a failed method call.
		/// </summary>
		private X509Certificate2 GetCertificate(string objectId, uint certificateId)
		{
			IDlcManager dlcManager = m_View?.ViewFrame?.WorkingContext?.DlcManager;
			if (string.IsNullOrEmpty(objectId) || dlcManager == null)
			{
				return null;
			}

			var coreObject = m_ObjectFrameNavigationService?.LookupCoreObject(objectId)?.GetTarget();

			IConfigObject configObject = null;
			if (coreObject != null) //Has an interface an configobject?
			{
				var evvazaBasicsFacade = dlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
				if (evvazaBasicsFacade == null) return null;
				configObject = evvazaBasicsFacade.GetConfigObject(coreObject);

				var methoddata = configObject?.ConfigObject.EvvazaBasicsFacade.CreateMethodData();
				if (methoddata == null) return null;

				methoddata.Name = "GetCertificateById";
				methoddata.Arguments["certificateID"] = certificateId;
				// The private key is requested because the certificate is used as the client's own
				// identity for the session.
				methoddata.Arguments["includePrivateKey"] = true;

				if (configObject.BaseActions.CallMethod(methoddata))
				{
					return methoddata.ReturnValue as X509Certificate2;
				}
			}

			return null;
		}

		/// <summary>
		/// Checks whether an endpoint with the same url, security mode and security policy as the last used endpoint is registered.
		/// </summary>
		/// <param name="lastUsedEndpoint"></param>
		private bool LastUsedEndpointIsValid(IEndpointDescription lastUsedEndpoint)
		{
			// Only a registered endpoint with the same URL, security mode and security policy URI
			// counts as valid; an empty search result is invalid.
			if (lastUsedEndpoint == null)
			{
				return false;
			}

			var onlineSupport = m_View?.GetService<IOpcUaOnlineSupport>();
			var serverEndpoints = onlineSupport?.SearchEndpoints(lastUsedEndpoint?.EndpointUrl);

			if (serverEndpoints == null || serverEndpoints.Count == 0)
				return false;

			//find the correct endpoint matching property values
			foreach (var endpoint in serverEndpoints)
			{
				if (endpoint.SecurityMode == lastUsedEndpoint.SecurityMode && 
				endpoint.SecurityPolicyUri == lastUsedEndpoint.SecurityPolicyUri)
				{
					return true;
				}
			}

			return false;
		}

		private ICoreObject GetCoreObject()
		{
			// Assumes the DLC manager was found in the constructor; with a null view this call
			// throws.
			var opcUaServiceDlc = m_DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
			var opcUaService = opcUaServiceDlc?.GetService(typeof(IOpcUaService)) as IOpcUaService;
			var objectFrameNavigationService = opcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
			var coreObject = objectFrameNavigationService?.LookupCoreObject(CoreObjectId);
			return coreObject;
		}

		/// <summary>
		/// Gets the session name (ClientInterface Object name)
		/// </summary>
		/// <returns>The session name</returns>
		private string SessionIdentifier => GetCoreObject().GetName();

		/// <summary>
		/// The object id of the core object.
		/// </summary>
		public string CoreObjectId { get; }

		private void SetSessionIdentifier()
		{
			// The session name is taken from the core object's name, so it must be set before the
			// import uses the access data.
			OnlineAccessDialogPayload?.OnlineAccessData?.SetSessionName(SessionIdentifier);
		}

		/// <summary>
		/// The dialog payload provided by the online interaction dialog.
		/// </summary>
		public IOnlineAccessDialogPayload OnlineAccessDialogPayload { get; set; }

		/// <summary>
		/// Gets the view with the given name.
		/// </summary>
		/// <param name="viewName"></param>
		/// <returns></returns>
		private IView GetView(string viewName)
		{
			return (m_View?.GetService(typeof(IModelChangeService)) as IModelChangeService)?.GetView(viewName);
		}
			
		/// <summary>
		/// Handles certificate exceptions by showing a message to the user if required.
		/// </summary>
		/// <param name="exception"></param>
		/// <param name="coreObjId"></param>
		/// <param name="endpointUrl"></param>
		private void HandleOpcUaOnlineImportError(Exception exception, string coreObjId, string endpointUrl)
		{
			var clientInterface = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjId);
			// Not guarded by "?.", so an unknown core object id makes this line rely on GetName
			// accepting null.
			var clientInterfaceName = clientInterface.GetName();
			// Defaults to the generic connection message with URL and interface name; only the
			// matched status codes below pick another key.
			var key = "Online_ConnectionFailed";
			var interpolationValues = new MessageCellParameters(null,
				new object[] { endpointUrl, clientInterfaceName });
			if (exception is OpcUaCommunicationException ex)
			{
				switch (ex.StatusCode)
				{
					case 0x80130000: //BadSecurityChecksFailed
						key = "Online_SecurityCheckFailed";
						break;
					case 0x80200000: //BadIdentityTokenInvalid
					case 0x80210000: //BadIdentityTokenRejected
						key = "Online_InvalidCredentials";
						// The credentials message takes no values, so the URL and name are
						// dropped.
						interpolationValues = null;
						break;
				}
			}

			m_View.GetService<IClientInterfaceEditorDomainLogic>()?.FeedbackDisplayer.LogMessage(key, interpolationValues);
		}

		/// <summary>
		/// Event observer.
		/// </summary>
		private IEventObserver EventObserver => m_View.GetService(typeof(IEventObserver)) as IEventObserver;

		/// <summary>
		/// Return the server address of the CI object.
		/// </summary>
		/// <returns></returns>
		private string GetServerAddress() => OnlineAccessDialogPayload?.OnlineAccessData?.ServerAddress;
	}
}
