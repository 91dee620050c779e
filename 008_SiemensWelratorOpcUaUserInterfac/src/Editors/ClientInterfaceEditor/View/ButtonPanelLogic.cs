/*
 * Drives the online buttons of the client interface editor: opening the online access dialog,
 * connecting to the stored server endpoint, and disconnecting. The view is taken from the button
 * panel's services at construction, and the navigation service is looked up again on each use.
 * Connecting first checks the stored endpoint against the endpoints found at its URL. It may then
 * load a private client certificate, asks the user whether to trust the server certificate, and
 * imports the online description. Any exception becomes a logged feedback message. The panel is
 * set online only when nothing was caught, the user did not cancel, and the endpoint URL is
 * non-empty.
 */
using Siemens.Automation.CommonServices;
using static Siemens.Automation.CommonServices.FeedbackService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.Actions;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Online.Enums;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.Base.Exceptions;
using Siemens.Automation.Basics.Extensions;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.Base.Online;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.Resources;
using OpcUa.Ui.Common.UserInterface.Online;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Automation.ObjectFrame;
using ConfirmationResult = Siemens.Automation.CommonServices.ConfirmationResult;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;
using IFrameGroup = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IFrameGroup;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    internal class ButtonPanelLogic : IButtonPanelLogic
    {
        #region private fields

        private readonly IView m_View;
        private readonly IButtonPanel m_ButtonPanel;
        // asked of the panel when needed: the editor's domain logic that serves it is registered after the panel is built
        private IObjectFrameNavigationService m_ObjectFrameNavigationService => m_ButtonPanel?.GetService<IObjectFrameNavigationService>();
        /// <summary>
        /// View id of the online access dialog, shown in a new frame group together with the dialog
        /// payload.
        /// </summary>
        private const string s_OnlineAccessViewId = "OpcUa.Ui.Common.UserInterface.Online.Dialog.OnlineDialog.OnlineAccessDialogView";

        /// <summary>
        /// DLC name used to load the command processor that creates the dialog's two commands.
        /// </summary>
        private const string s_CommandProcessor = "Siemens.Automation.CommonServices.CommandProcessor";
        /// <summary>
        /// Command names created against the client editor's command target and placed on the
        /// dialog payload as its discover and connect commands.
        /// </summary>
        private const string s_ScanForAccessibleDevices = "OpcUaClientEditor.ScanForAccessibleDevices";
        private const string s_ConnectFromDialog = "OpcUaClientEditor.ConnectFromDialog";
        /// <summary>
        /// DLC name of the facade used to fetch a private client certificate from the configuration
        /// object.
        /// </summary>
        private const string s_EvvazaBasicsFacade = "Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade";

        /// <summary>
        /// Status codes thrown and matched locally: ConnectOnline throws s_BadSecurityChecksFailed
        /// when the endpoint check fails, and HandleOpcUaOnlineImportError maps these three codes
        /// to specific messages.
        /// </summary>
        private const uint s_BadSecurityChecksFailed = 0x80130000u;
        private const uint s_BadUserAccessDenied = 0x801F0000u;
        private const uint s_BadIdentityTokenInvalid = 0x80200000u;

        #endregion

        #region constructors

        /// <summary>
        /// Creates the logic for the given button panel.
        /// </summary>
        /// <param name="buttonPanel"></param>
        public ButtonPanelLogic(IButtonPanel buttonPanel)
        {
            // The view comes from the panel's services. Later calls assume it is present.
            m_View = buttonPanel.GetService(typeof(IView)) as IView;
            m_ButtonPanel = buttonPanel;
        }

        #endregion

        #region IButtonPanelLogic Members

        /// <summary>
        /// Opens the OnlineAccess dialog and handles its result.
        /// </summary>
        void IButtonPanelLogic.OpenDialogFrame(IOnlineAccessPayloadProvider payloadProvider)
        {
            IDialogFrame dialogFrame = CreateOnlineAccessDialog(payloadProvider);
            // A null frame or any result other than OK leaves the stored data and the panel state
            // unchanged.
            if (dialogFrame?.Show() == DialogResult.OK)
            {
                // On OK the access data is saved first, and only then are the URI and the online
                // status updated.
                payloadProvider?.OnlineAccessDialogPayload?.SaveOnlineAccessData();
                m_ButtonPanel?.UpdateUri(true);
                m_ButtonPanel?.SetOnlineStatus(true);
            }
        }
       void IButtonPanelLogic.ConnectOnline()
        {
            ConnectOnline();
        }
        void IButtonPanelLogic.DisconnectOnline()
        {
            DisconnectOnline();
        }
        #endregion

        #region private methods

        private IDialogFrame CreateOnlineAccessDialog(IOnlineAccessPayloadProvider payloadProvider)
        {
            // Commands go onto the payload before the dialog is shown, so the dialog can trigger
            // scanning and connecting through the editor's command target.
            AddCommandsToPayload(payloadProvider.OnlineAccessDialogPayload);
            payloadProvider.SetSessionIdentifier();

            var viewManager = (m_View.GetService(typeof(IWorkingContext)) as IWorkingContext)
                ?.DlcManager?.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager;
            IFrameGroup frameGroup = viewManager?.CreateFrameGroup(null);
            IFrame frame = frameGroup?.Show(s_OnlineAccessViewId, payloadProvider.OnlineAccessDialogPayload);
            // Null when any link of the chain above (working context, view manager, frame group or
            // frame) produced nothing.
            return ((IViewFrame)frame)?.GetService(typeof(IDialogFrame)) as IDialogFrame;
        }

        private void AddCommandsToPayload(IOnlineAccessDialogPayload payload)
        {
            // These early returns leave the payload's commands as they were.
            if (payload == null || m_View == null)
            {
                return;
            }
            var commandTarget = FindCommandTarget();
            if (commandTarget == null)
            {
                return;
            }
            var commandProcessor = (m_View.GetService(typeof(IWorkingContext)) as IWorkingContext)
                ?.DlcManager?.Load(s_CommandProcessor) as ICommandProcessor;
            // Both commands are null if the command processor cannot be loaded.
            payload.DiscoverCommand = commandProcessor?.CreateCommand(s_ScanForAccessibleDevices, null, null, commandTarget);
            payload.ConnectCommand = commandProcessor?.CreateCommand(s_ConnectFromDialog, null, null, commandTarget);
        }

        private ICommandTarget FindCommandTarget()
        {
            // Looked up by the concrete type ClientEditorCommandTarget; null when the view does
            // not provide it.
            return m_View?.GetService(typeof(ClientEditorCommandTarget)) as ICommandTarget;
        }

        private void ConnectOnline()
        {
            IButtonPanel buttonPanel = m_ButtonPanel;
            IOnlineAccessPayloadProvider onlineAccessPayloadProvider = m_ButtonPanel.GetService<IOnlineAccessPayloadProvider>();
            IObjectFrameNavigationService objectFrameNavigationService = m_ButtonPanel.GetService<IObjectFrameNavigationService>();
            // The session identifier is set before the payload is read, as it is when the dialog
            // is opened.
            onlineAccessPayloadProvider?.SetSessionIdentifier();
            IOnlineAccessDialogPayload onlineAccessDialogPayload = onlineAccessPayloadProvider?.OnlineAccessDialogPayload;
            string coreObjectId = onlineAccessDialogPayload?.AssociatedCoreObject?.Id.ToString();

            IOnlineAccessData onlineAccessData = onlineAccessDialogPayload?.OnlineAccessData;
            // Built from the stored endpoint description; the client certificate set below goes
            // onto this new object.
            IEndpointDescription lastUsedEndpoint = new EndpointDescription(onlineAccessData?.EndpointDescription);

            IDescriptionImporter importer = buttonPanel.GetService<IDescriptionImporter>();
            bool hasErrors = false;

            // Without an importer or stored access data nothing is imported, but the online status
            // check at the end still runs.
            if (importer != null && onlineAccessData != null)
            {
                try
                {
                    X509Certificate2 serverDefaultCert;
                    if (!LastUsedEndpointIsValid(lastUsedEndpoint, out serverDefaultCert))
                    {
                        // Caught below and reported as a security check failure.
                        throw new OpcUaCommunicationException(s_BadSecurityChecksFailed, null);
                    }

                    // Example: location Private with identifier "17" loads certificate 17 with its
                    // private key. A non-numeric identifier or any other location leaves
                    // ClientCertificate as built.
                    if (onlineAccessData.CertificateLocation == CertificateLocation.Private && uint.TryParse(onlineAccessData.CertificateIdentifier, out uint certId))
                    {
                        lastUsedEndpoint.ClientCertificate = GetCertificate(coreObjectId, certId, objectFrameNavigationService);                    
                    }

                    IOpcUaOnlineSupport onlineSupport = m_View.GetService<IOpcUaOnlineSupport>();
                    // The trust prompt appears only when the matching endpoint supplied a server
                    // certificate.
                    if (serverDefaultCert != null)
                    {
                        // Yes sets the acceptance flag. Cancel logs a cancel message and returns
                        // without importing or changing the status. Any other result goes on to
                        // import without setting the flag.
                        switch (ShowCertificateTrustDialog(serverDefaultCert, lastUsedEndpoint.ApplicationName))
                        {
                            case ConfirmationResult.Yes:
                                onlineSupport.AcceptServerCertificate = true;
                                break;
                            case ConfirmationResult.Cancel:
                                HandleOpcUaOnlineCancelMessage(coreObjectId, lastUsedEndpoint.EndpointUrl);
                                return;
                        }
                    }

                    importer.ImportOnlineDescription(lastUsedEndpoint);
                }
                catch(Exception exception)
                {
                    // Every exception from the check, certificate loading, prompt or import ends
                    // here; hasErrors then keeps the panel from going online.
                    HandleOpcUaOnlineImportError(exception, coreObjectId, lastUsedEndpoint.EndpointUrl);
                    hasErrors = true;
                }
            }

            if(!hasErrors && !string.IsNullOrEmpty(lastUsedEndpoint?.EndpointUrl) && buttonPanel != null)
            {
                buttonPanel.SetOnlineStatus(true);
            }
        }


        private bool LastUsedEndpointIsValid(IEndpointDescription lastUsedEndpoint, out X509Certificate2 serverCertificate)
        {
            // The out value is set before any return, so every false result comes with a null
            // certificate.
            serverCertificate = null;
            if (lastUsedEndpoint == null)
            { 
                return false;
            }
            //Use known algorithm to find proper serverCertificate
            List<IEndpointDescription> foundEndpoints = m_View.GetService<IOpcUaOnlineSupport>()?.SearchEndpoints(lastUsedEndpoint?.EndpointUrl);

            // A missing online support service, a null result or an empty list all count as
            // invalid.
            if (foundEndpoints == null || foundEndpoints.Count == 0)
            { 
                return false;
            }
            // The first found endpoint matching both security mode and policy URI wins. A match
            // without a server certificate still returns true with a null certificate, so the
            // trust prompt is skipped.
            foreach (IEndpointDescription foundEndpoint in foundEndpoints)
            {
                if (foundEndpoint.SecurityMode == lastUsedEndpoint.SecurityMode &&
                    foundEndpoint.SecurityPolicyUri == lastUsedEndpoint.SecurityPolicyUri)
                {
                    if (foundEndpoint.ServerCertificate != null)
                    {
                        serverCertificate = new X509Certificate2(foundEndpoint.ServerCertificate);
                    }
                    return true;
                }
            }
            return false;
        }


        private X509Certificate2 GetCertificate(string objectId, uint certificateId, IObjectFrameNavigationService navService)
        {
            // Returns null when the object id or DLC manager is missing, the core object or config
            // object is not found, method data cannot be created, or the call fails.
            IDlcManager dlc = m_View?.ViewFrame?.WorkingContext?.DlcManager;

            if ( string.IsNullOrEmpty(objectId)
                || dlc == null)
            {
                return null;
            }
            var coreObject = navService?.LookupCoreObject(objectId)?.GetTarget();
            if (coreObject != null)
            {
                var evvazaBasisFacade = dlc.Load(s_EvvazaBasicsFacade) as IEvvazaBasicsFacade;
                var configObject = evvazaBasisFacade?.GetConfigObject(coreObject);
                if (configObject == null)
                {
                    return null;
                }
                // Builds a "GetCertificateById" call with the numeric id and includePrivateKey set
                // to true, then runs it through the config object's base actions.
                IMethodData methodData = configObject.ConfigObject.EvvazaBasicsFacade.CreateMethodData();
                if (methodData == null)
                {
                    return null;
                }
                methodData.Name = "GetCertificateById";
                methodData.Arguments["certificateID"] = certificateId;
                methodData.Arguments["includePrivateKey"] = true;

                if (configObject.BaseActions.CallMethod(methodData))
                {
                    // A return value that is not an X509Certificate2 also yields null.
                    return methodData.ReturnValue as X509Certificate2;
                }
            }
            return null;
        }

        private ConfirmationResult ShowCertificateTrustDialog(X509Certificate2 serverCertificate, string serverName)
        {
            // The link label opens the details of the server certificate; the server name is
            // passed as a message parameter.
            var messageCellUILinkLabel = new MessageCellUILinkLabel(
                new OpcUaCertificateLinkLabelDataContainer(
                    new MultiLanguageString(nameof(Feedback.LinkCertificateDetails), typeof(Feedback)),
                    serverCertificate));

            var parameters = new MessageCellParameters(null, string.Empty, false, messageCellUILinkLabel, serverName);

            // Returns the user's choice from the untrusted-certificate info message.
            return new FeedbackDisplayer(m_View.GetService(typeof(IWorkingContext)) as IWorkingContext, null)
                .DisplayInfoMessage(FeedbackMessageCodes.Online_UntrustedServerCertificateMessage, parameters).ConfirmationResult;
        }

        private void HandleOpcUaOnlineCancelMessage(string coreObjectId, string endpointUrl)
        {
            // Nothing is logged when the core object lookup yields nothing.
            var coreObj = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId);
            if(coreObj == null)
            {
                return;
            }

            // The message is identified by the name of the feedback code, with the endpoint URL
            // and the object name as parameters.
            string cellNameId = nameof(FeedbackMessageCodes.Online_UntrustedServerCertificateCanceled);
            MessageCellParameters parameter = new MessageCellParameters(null, endpointUrl, coreObj.GetName());

            m_View.GetService<IClientInterfaceEditorDomainLogic>()?.FeedbackDisplayer.LogMessage(cellNameId, parameter, DisplayStrategy.Normal);
        }

        private void HandleOpcUaOnlineImportError(Exception exception, string coreObjId, string endpointUrl)
        {
            var coreObj = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjId);
            if (coreObj == null)
            {
                return;
            }
            // Default message used for every exception not matched below.
            string feedbackCode = nameof(FeedbackMessageCodes.Online_ConnectionFailed);
            MessageCellParameters parameter = new MessageCellParameters(null, endpointUrl, coreObj.GetName());

            // Example: the failed endpoint check throws s_BadSecurityChecksFailed and logs
            // Online_SecurityCheckFailed. s_BadUserAccessDenied or s_BadIdentityTokenInvalid log
            // Online_InvalidCredentials. Any other status or exception type keeps
            // Online_ConnectionFailed.
            if (exception is OpcUaCommunicationException exc)
            {
                switch (exc.StatusCode)
                {
                    case s_BadSecurityChecksFailed:
                        feedbackCode = nameof(FeedbackMessageCodes.Online_SecurityCheckFailed);
                        break;
                    case s_BadUserAccessDenied:
                    case s_BadIdentityTokenInvalid:
                        feedbackCode = nameof(FeedbackMessageCodes.Online_InvalidCredentials);
                        break;
                }
            }
            m_View.GetService<IClientInterfaceEditorDomainLogic>()?.FeedbackDisplayer.LogMessage(feedbackCode, parameter, DisplayStrategy.Normal);
        }
        /// <summary>
        /// Disconnects from the server.
        /// </summary>
        private void DisconnectOnline()
        {
            // The payload is taken directly from the panel's services, unlike ConnectOnline, which
            // goes through the payload provider.
            IOnlineAccessDialogPayload onlineAccessDialogPayload = m_ButtonPanel?.GetService<IOnlineAccessDialogPayload>();
            // The panel goes offline before the notification is sent, even when no payload is
            // found.
            m_ButtonPanel?.SetOnlineStatus(false);

            string serverAddress = onlineAccessDialogPayload?.OnlineAccessData.ServerAddress;
            // The server address in the notification is null when there is no payload.
            EventNotification eventNotification =
                new EventNotification(NotificationType.DisconnectFromOpcServer, ViewType.Interface, BusinessLogic.ClientInterfaceListTypes.Types.CLIENTTABLE, serverAddress, null);

            // No notification is sent when no observer is available.
            EventObserver?.Notify(eventNotification);
        }

        #endregion

        #region private properties

        /// <summary>
        /// Resolved on each access; null when the view is not a service provider or has no
        /// observer.
        /// </summary>
        private IEventObserver EventObserver => (m_View as IServiceProvider)?.GetService(typeof(IEventObserver)) as IEventObserver;

        #endregion
    }
}
