/*
 * Lets a caller pick an OPC UA server endpoint through the online access dialog.
 * GetOpcServerEndpoint stores the server's core object, creates a fresh client SDK helper, clears
 * the last endpoint and opens the dialog with a payload whose discover and connect commands target
 * this object. While the dialog runs, those commands come back through ICommandTarget.Execute:
 * scanning asks the helper for endpoint descriptions, and connecting stores the chosen endpoint,
 * optionally with a client certificate fetched by id. When the dialog closes, the helper is
 * disconnected and released and the stored endpoint is returned.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using static Siemens.Automation.CommonServices.FeedbackService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.Actions;
using Siemens.Welrator.OpcUa.Base.Exceptions;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.Online;
using Siemens.Welrator.OpcUa.Online.DataBinding.OnlineDialog;
using Siemens.Welrator.OpcUa.Online.Enums;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.Online.Interfaces.Internal;
using Siemens.Welrator.OpcUa.Online.SDK.OPCFoundation;
using ConfirmationResult = Siemens.Automation.CommonServices.ConfirmationResult;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;
using IFrameCreator = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IFrameCreator;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class OpcUaServerConnectionService : Siemens.Welrator.HwConfiguration.Basics.Basics.DlcBase, IOpcUaServerConnectionService, ICommandTarget
    {
        #region Implementation of IOpcUaServerConnectionService
        /// <inheritdoc/>
        IEndpointDescription IOpcUaServerConnectionService.GetOpcServerEndpoint(object opcUaServer, string sessionIdentifier)
        {
            // A server object that is not an ICoreObject leaves this null; it is later passed to
            // the payload and to the certificate lookup.
            m_associatedCoreObject = opcUaServer as ICoreObject;
            // The scan command uses this helper, so it exists only while the dialog is open and is
            // dropped again before returning.
            m_ClientSdkApi = new ClientHelperApi();
            // Cleared so a dialog closed without any connect command returns null rather than an
            // endpoint from an earlier call.
            m_Endpoint = null;

            OnlineAccessDialogPayload dialogPayload = CreatePayload();

            dialogPayload.OnlineAccessData.SetSessionName(sessionIdentifier);
            dialogPayload.Initialize();
            var viewManager = WorkingContext?.DlcManager?.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager;
            var frameGroup = viewManager?.CreateFrameGroup(null);
            IFrameCreator frameCreator = frameGroup;
            var frame = (IViewFrame)frameCreator?.Show(s_OnlineAccessViewId, new object[] { dialogPayload });
            IDialogFrame dialogFrame = (IDialogFrame)frame?.GetService(typeof(IDialogFrame));
            // Only saving the online access data depends on OK; m_Endpoint is returned whatever
            // the result, as set by any connect command run while the dialog was open.
            if (dialogFrame.Show() == DialogResult.OK)
            {
                dialogPayload.SaveOnlineAccessData(); 
            }

            m_ClientSdkApi.Disconnect();
            m_ClientSdkApi = null;
            return m_Endpoint;
        }
        #endregion

        #region implementation of ICommandTarget
        /// <inheritdoc/>
        bool ICommandTarget.IsResponsible(ICommand command)
        {
            // Both this and UpdateCommandUI accept only the scan and connect command ids used in
            // CreatePayload.
            return IsValidCommand(command);
        }

        /// <inheritdoc/>
        bool ICommandTarget.UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            return IsValidCommand(command);
        }

        /// <summary>
        /// Shows a custom message box with the discovery URL and the entered server address and
        /// returns the user's confirmation.
        /// </summary>
        private ConfirmationResult ShowReplaceHostnameDialog(string discoveryUrl, string enteredServerUrl)
        {
            return new FeedbackDisplayer(WorkingContext, null).LogMessage("Online_ReplacedHostname", new MessageCellParameters(null, discoveryUrl, enteredServerUrl), DisplayStrategy.CustomMessageBox, "Online_ReplacedHostname_Title").ConfirmationResult;
        }

        CommandResult ICommandTarget.Execute(ICommand command)
        {
            CommandResult commandResult = new CommandResult(CommandReturnCodes.Ok);
            if (command.CommandID == s_ScanForAccessibleDevicesCommandId)
            {
                IOnlineAccessData accessData = command.CommandObjects[0] as IOnlineAccessData;
                try
                {
                    bool endpointNeedsUpdate;
                    string discoveryUrl;
                    var endpoints = m_ClientSdkApi.GetEndpointDescriptions(accessData.ServerAddress, out endpointNeedsUpdate, out discoveryUrl).ToList();
                    // When the helper flags the endpoints and the user answers Yes, every endpoint
                    // URL is overwritten with the address the user entered.
                    if (endpointNeedsUpdate && ShowReplaceHostnameDialog(discoveryUrl, accessData.ServerAddress) == ConfirmationResult.Yes)
                    {
                        endpoints.ForEach(e => e.EndpointUrl = accessData.ServerAddress);
                    }
                    CommandResult myCommandResult = new CommandResult(CommandReturnCodes.SUCCESS);
                    // The result value is a two-element array: the endpoint list, then the
                    // helper's servers without discovery URLs.
                    myCommandResult.ReturnValue = new object[] { endpoints, m_ClientSdkApi.ServersWithoutDiscoveryUrls };
                    command.CommandResult = myCommandResult;
                    commandResult = myCommandResult;
                }
                catch (OpcUaCommunicationException eex)
                {
                    CommandResult myCommandResult = new CommandResult(CommandReturnCodes.Failed);
                    // On a communication error the result carries the exception's status code
                    // instead of the endpoint array.
                    myCommandResult.ReturnValue = eex.StatusCode;
                    command.CommandResult = myCommandResult;
                    commandResult = myCommandResult;
                }
                // This sets the code on the same instance stored in command.CommandResult, so the
                // scan branch ends with SUCCESS in both cases and the kind of ReturnValue tells
                // the outcomes apart.
                commandResult.ReturnCode = CommandReturnCodes.SUCCESS;
            }
            else if (command.CommandID == s_OpcUaConnectFromDialogCommandId)
            {
                IOnlineAccessData accessData = command.CommandObjects[0] as IOnlineAccessData;
                if (accessData != null)
                {
                    // The chosen endpoint is kept for GetOpcServerEndpoint to return; null access
                    // data clears it instead.
                    m_Endpoint = accessData.EndpointDescription;
                    // A certificate is loaded only when the location is OpcUaClient and the
                    // identifier parses as an unsigned integer; e.g. "17" loads certificate 17,
                    // while an empty or non-numeric identifier keeps the endpoint without one.
                    if (accessData.CertificateLocation == CertificateLocation.OpcUaClient&& uint.TryParse(accessData.CertificateIdentifier, out var certificateId))
                    {
                        var o = WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
                        var config = o.GetConfigObject(m_associatedCoreObject);
                        // The certificate is requested by calling GetCertificateById as method
                        // data through the base actions of the associated core object's
                        // configuration.
                        var methodData = config.ConfigObject.EvvazaBasicsFacade.CreateMethodData();
                        methodData.Name = nameof(ICertificateManagementProvider.GetCertificateById);
                        methodData.Arguments["certificateID"] = certificateId;
                        methodData.Arguments["includePrivateKey"] = true; // otherwise we could not pass it to the session
                        var baseActions = config.BaseActions;
                        if (baseActions.CallMethod(methodData))
                        {
                            // The as cast leaves ClientCertificate null if the call returns
                            // anything other than an X509Certificate2; a failed call leaves it
                            // unchanged.
                            m_Endpoint.ClientCertificate = methodData.ReturnValue as X509Certificate2;
                        }
                    }
                }
                else
                {
                    m_Endpoint = null;
                }
                commandResult = new CommandResult(CommandReturnCodes.SUCCESS); //commandResult has to be a new instance
                commandResult.ReturnCode = CommandReturnCodes.SUCCESS;
            }
            return commandResult;
        }

        TargetUndoBehavior ICommandTarget.GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.TargetSupportsUndoRedo;
        }

        string ICommandTarget.CreateMacro(ICommand command)
        {
            return null;
        }

        void ICommandTarget.GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = null;
            detailedDescription = null;
            tooltipText = null;
        }
        #endregion

        #region private methods
        private OnlineAccessDialogPayload CreatePayload()
        {
            // Both commands name this object as their target, which routes them back to
            // ICommandTarget.Execute; with no command processor they stay null.
            OnlineAccessDialogPayload payload = new OnlineAccessDialogPayload(WorkingContext, m_associatedCoreObject)
            {
                DiscoverCommand = CommandProcessor?.CreateCommand(s_ScanForAccessibleDevicesCommandId, null, null, this),
                ConnectCommand = CommandProcessor?.CreateCommand(s_OpcUaConnectFromDialogCommandId, null, null, this),
                SuppressCpuSpecificWarnings = true
            };

            return payload;
        }

        /// <summary>
        /// Checks if the command-id is known to this class. 
        /// </summary>
        /// <param name="command"> The command to be executed. </param>
        /// <returns> Returns true if the command is known, false otherwise. </returns>
        private bool IsValidCommand(ICommand command)
        {
            string commandId = command.CommandID;
            return (commandId == s_ScanForAccessibleDevicesCommandId ||
                    commandId == s_OpcUaConnectFromDialogCommandId);
        }

        public override IDlc Clone(IWorkingContext workingContext)
        {
            return null;
        }

        #endregion

        #region private members

        /// <summary>
        /// Resolved from the working context on first use and then cached in m_CommandProcessor.
        /// </summary>
        private ICommandProcessor CommandProcessor => m_CommandProcessor ?? (m_CommandProcessor = WorkingContext.DlcResolver.Get<ICommandProcessor>());
        private IClientSdkWrapper m_ClientSdkApi;

        private ICoreObject m_associatedCoreObject;

        private IEndpointDescription m_Endpoint;

        private const string s_OnlineAccessViewId = "OpcUa.Ui.Common.UserInterface.Online.Dialog.OnlineDialog.OnlineAccessDialogView";
        private ICommandProcessor m_CommandProcessor;
        private const string s_ScanForAccessibleDevicesCommandId = "OpcUaClientEditor.ScanForAccessibleDevices";
        private const string s_OpcUaConnectFromDialogCommandId = "OpcUaClientEditor.ConnectFromDialog";
        #endregion

    }
}
