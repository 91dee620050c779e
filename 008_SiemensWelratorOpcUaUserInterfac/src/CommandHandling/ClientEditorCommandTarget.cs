/*
 * Routes the client interface editor's commands to pairs of handlers. The constructor registers
 * each command name in a CommandTargetAggregator with an execute method and a UI-update method,
 * and every ICommandTarget member forwards to that aggregator. The execute methods cover delete,
 * copy, paste, rename, file import, expand/collapse, consistency check, and connecting to or
 * disconnecting from a server. The UI methods set Enabled or Visible from focus, view kind,
 * read-only state and online state. Other views are reached by name through IModelChangeService,
 * and the field m_OnlineSelected links ClearServerInterfaceGrid, LoadExistingOpcUaDescription and
 * the import UI check. The online flow is in two parts: OnlineAccess opens a dialog whose payload
 * carries commands back into ScanForAccessibleDevices and ConnectFromDialog, while ConnectOnline
 * reconnects with the saved endpoint after checking that the server still offers it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.CommonServices;
using static Siemens.Automation.CommonServices.FeedbackService;
using static Siemens.Automation.CommonServices.ProgressService;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Online;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using static Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.CommandTarget;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Clipboard;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Online.Enums;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.ButtonPanel;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Welrator.OpcUa.UserInterface.Dialogs;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.ProgressWindow;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Utilities;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Automation.Multiuser.AutoMark;
using OpcUa.Ui.Common.UserInterface.Online;
using Siemens.Welrator.OpcUa.Base.Types;
using ConfirmationResult = Siemens.Automation.CommonServices.ConfirmationResult;
using IDialogFrame = Siemens.Welrator.HwConfiguration.Connections.Block.Facade.IDialogFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.CommandHandling
{
    /// <summary>
    /// Command target for editor commands
    /// </summary>
    internal class ClientEditorCommandTarget : ICommandTarget, IDisposable
    {
        #region Private constants
        
        /// <summary>
        /// Names passed to GetView; each picks one editor view from IModelChangeService (server
        /// interface, tree view and centre read/write grid).
        /// </summary>
        private const string s_Interface = "Interface";
        private const string s_TreeView = "TreeView";
        private const string s_ReadWrite = "ReadWrite";
        /// <summary>
        /// View identifier that CreateOnlineAccessDialog asks the view manager to show, with the
        /// dialog payload as its argument.
        /// </summary>
        private const string m_OnlineAccessViewId = "OpcUa.Ui.Common.UserInterface.Online.Dialog.OnlineDialog.OnlineAccessDialogView";
        /// <summary>
        /// Status codes compared in HandleOpcUaOnlineImportError to choose a message key.
        /// ConnectOnline also throws an OpcUaCommunicationException with s_BadSecurityChecksFailed
        /// when the saved endpoint is no longer offered, so that case gets the security message.
        /// </summary>
        private const uint s_BadSecurityChecksFailed = 0x80130000u;
        private const uint s_BadIdentityTokenInvalid = 0x80200000u;
        private const uint s_BadIdentityTokenRejected = 0x80210000u;
        
        #endregion

        #region Members
        
        /// <summary>
        /// Main source of services for this target: working context, event observer, type
        /// validator, online support, importers and grids.
        /// </summary>
        private readonly IView m_View;
        private readonly IServiceProvider m_ServiceProvider;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        /// <summary>
        /// Holds one SometimesEnabled entry per command name; all ICommandTarget calls are
        /// forwarded to it.
        /// </summary>
        private readonly CommandTargetAggregator m_Handler;
        /// <summary>
        /// Checks the handlers collected by DeleteRow before SendNotification raises a delete
        /// notification.
        /// </summary>
        private readonly DataValidationService m_DataValidationService;
        /// <summary>
        /// Resolved once in the constructor from GUID attributes of the client configuration
        /// object. Later changes to those attributes are therefore not seen by the read-only
        /// checks.
        /// </summary>
        private readonly ICoreObject m_ConfigurationDb;
        private readonly ICoreObject m_StorageDb;
        /// <summary>
        /// Set by ClearServerInterfaceGrid and cleared by LoadExistingOpcUaDescription. While true,
        /// ImportOpcUaDescriptionUi keeps file import disabled.
        /// </summary>
        private bool m_OnlineSelected;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientEditorCommandTarget"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        public ClientEditorCommandTarget(IView view, IServiceProvider serviceProvider, IObjectFrameNavigationService objectFrameNavigationService)
        {
            // The view and the navigation service must be assigned before the two lookups below,
            // because GetConfigurationDb and GetStorageDb use m_ObjectFrameNavigationService and
            // ClientConfigurationObjectId, which reads from m_View.
            m_View = view;
            m_ServiceProvider = serviceProvider;
            m_ObjectFrameNavigationService = objectFrameNavigationService;
            m_ConfigurationDb = GetConfigurationDb();
            m_StorageDb = GetStorageDb();

            // Built from the view that was passed in, which is the same view stored in m_View.
            m_DataValidationService = new DataValidationService(view);

            // Starts with no targets; the registrations below add one entry per command, so
            // IsResponsible is true only for these names.
            m_Handler = new CommandTargetAggregator(Array.Empty<ICommandTarget>());

            // Delete Dialog
            m_Handler.Add(
                new SometimesEnabled("Common.Delete", DeleteRow, DeleteRowUi));

            // Paste Dialog
            m_Handler.Add(
                new SometimesEnabled("Common.Paste", PasteRow, PasteRowUi));

            // Copy Dialog
            m_Handler.Add(
                new SometimesEnabled("Common.Copy", Copy, CopyUi));

            // Cut Dialog
            m_Handler.Add(
                new SometimesEnabled("Common.Cut", Cut, CutUi));

            // Rename Dialog
            m_Handler.Add(
                new SometimesEnabled("Application.Rename", ApplicationRename, ApplicationRenameUi));

            // Import Dialog
            m_Handler.Add(
                new SometimesEnabled("OpcUaEditor.ImportOpcUaDescription", ImportOpcUaDescription, ImportOpcUaDescriptionUi));

            // Expand and Collapse for tree view
            m_Handler.Add(
                new SometimesEnabled("OpcUaEditor.ExpandCollapseTreeViewGrid", ExpandCollapseTreeViewGrid, ExpandCollapseTreeViewGridUi));

            // Expand and Collapse for interface view
            m_Handler.Add(
                new SometimesEnabled("OpcUaEditor.ExpandCollapseInterfaceGrid", ExpandCollapseInterfaceGrid, ExpandCollapseInterfaceGridUi));

            // Online commands raised from the button panel: open the access dialog, disconnect,
            // reconnect with saved data, and the extended toolbar command.
            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.OnlineAccess", OnlineAccess, OnlineAccessUi));

            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.DisconnectionClicked", DisconnectOnline, DisconnectOnlineUi));

            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.ConnectionClicked", ConnectOnline, ConnectOnlineUi));

            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.ExtendedToolbarCommand", ExtendedToolbar, ExtendedToolbarUi));

            // Runs the consistency check for the selected read, write or method list in the tree
            // view.
            m_Handler.Add(
                new SometimesEnabled("OpcUaEditor.ExecuteClientInterfaceConsistencyCheck", ExecuteClientInterfaceConsistencyCheck, ExecuteClientInterfaceConsistencyCheckUi));

            // Reloads the saved server description and clears the online-selected flag.
            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.LoadExistingOpcUaDescription", LoadExistingOpcUaDescription, LoadExistingOpcUaDescriptionUi));
            // These two are also created by AddCommandsToPayload and placed in the online access
            // dialog payload, with this instance as target, so the dialog's discover and connect
            // actions arrive here.
            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.ScanForAccessibleDevices", ScanForAccessibleDevices, ScanForAccessibleDevicesUi));

            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.ConnectFromDialog", ConnectFromDialog, ConnectFromDialogUi));

            // Raised when the server grid is to be emptied before going online; it sets
            // m_OnlineSelected.
            m_Handler.Add(
                new SometimesEnabled("OpcUaClientEditor.ClearServerInterfaceGrid", ClearServerInterfaceGrid, ClearServerInterfaceGridUi));
        }

        #region ICommandTarget

        /// <summary>
        /// return macro of command
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public string CreateMacro(ICommand command)
        {
            // All ICommandTarget members below forward unchanged to m_Handler. The aggregator
            // picks the entry whose command name matches and calls its execute or UI delegate.
            return m_Handler.CreateMacro(command);
        }

        /// <summary>
        /// Execute this command and submit command results.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public CommandResult Execute(ICommand command)
        {
            return m_Handler.Execute(command);
        }

        /// <summary>
        /// Get description of command and tooltip text
        /// </summary>
        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            m_Handler.GetDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }

        /// <summary>
        /// Returns a value, indicating whether created macro supports undo.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return m_Handler.GetUndoBehavior(command);
        }

        /// <summary>
        /// Returns true if the instance is responsible to the given command.
        /// </summary>
        public bool IsResponsible(ICommand command)
        {
            return m_Handler.IsResponsible(command);
        }

        /// <summary>
        /// Modify UI (such as visible, enable, image, text).
        /// </summary>
        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            // Calls the registered UI method (for example DeleteRowUi), which sets Visible or
            // Enabled on updateUi.
            return m_Handler.UpdateCommandUI(command, updateUi);
        }
        
        #endregion

        #region IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
        
        #endregion

        #region Private methods
        
        /// <summary>
        /// Opens an import open file dialog to select the import file
        /// </summary>
        /// <returns>The selected import file, or string.empty
        /// if abort the dialog</returns>
        private string GetImportFileName()
        {
            // Opens the import file dialog with the view's working context; the filter text comes
            // from the ImportDialog resources.
            var dialog = new ImportOpenDialog(m_View.GetService(typeof(IWorkingContext)) as IWorkingContext, ImportOpenDialog.DialogType.Import)
            {
                Filter = new MultiLanguageString("ImportFileFilter", typeof(Siemens.Welrator.OpcUa.Resources.ImportDialog)).ToString()
            };

            // Returns string.Empty when the dialog ends with anything other than OK;
            // ImportOpcUaDescription treats an empty name as an abort.
            return dialog.ShowDialog() == DialogResult.OK ? dialog.ImportedFilePath : string.Empty;
        }

        /// <summary>
        /// Stores and returns an Ok result without other work.
        /// </summary>
        private CommandResult ExtendedToolbar(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            return command.CommandResult = result;
        }

        /// <summary>
        /// The command entry itself is hidden. This UI refresh is used to enable the button panel
        /// service only while the editor frame's parent control contains the focus.
        /// </summary>
        private bool ExtendedToolbarUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = false;

            var service = m_View?.GetService(typeof(IButtonPanel)) as IButtonPanel;

            if (service != null)
            {
                // Reads the focus on each UI update, so the panel is disabled again as soon as
                // focus leaves the editor.
                service.Enabled = m_View.ViewFrame.FrameControl.Parent.ContainsFocus;
            }

            return true;
        }

        /// <summary>
        /// Fetches the client certificate with the given numeric id by calling the
        /// "GetCertificateById" method on the configuration object of the core object with the
        /// given id. It returns null when the id is empty, when no DLC manager is present, when any
        /// lookup step yields null, or when the call reports failure.
        /// </summary>
        private X509Certificate2 GetCertificate(string objectId, uint certificateId)
        {
            var dlcManager = m_View?.ViewFrame?.WorkingContext?.DlcManager;

            if (string.IsNullOrEmpty(objectId) || dlcManager == null)
            {
                return null;
            }

            // Get the parent object from the EndpointDescription object in which the certificate resides
            var clientConfigObject = m_ObjectFrameNavigationService?.LookupCoreObject(objectId)?.GetTarget();

            if (clientConfigObject != null)
            {
                // The facade is loaded by name through the DLC manager; if the load fails or gives
                // another type, no certificate is returned.
                var evvazaBasicsFacade = dlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as Siemens.Welrator.HwConfiguration.Basics.Basics.IEvvazaBasicsFacade;

                if (evvazaBasicsFacade == null)
                {
                    return null;
                }

                // Maps the core object to its configuration object, which offers the method-call
                // facade and the BaseActions used below.
                var configObject = evvazaBasicsFacade?.GetConfigObject(clientConfigObject);

                if (configObject == null)
                {
                    return null;
                }

                // Create the method data entity needed to invoke the method
                var method = configObject.ConfigObject.EvvazaBasicsFacade.CreateMethodData();

                if (method == null)
                {
                    return null;
                }

                // Method name and arguments of the call. The private key is requested together
                // with the certificate because the result is assigned to the endpoint's
                // ClientCertificate.
                method.Name = "GetCertificateById";
                method.Arguments["certificateID"] = certificateId;
                method.Arguments["includePrivateKey"] = true;

                // Invoke the method, i.e. execute the custom action. The execution just waits until the action ends.
                if (configObject.BaseActions.CallMethod(method))
                {
                    // The return value (in this case a C# certificate object) is provided as method property
                    return method.ReturnValue as X509Certificate2;
                }
            }

            // Reached when the core object is not found or CallMethod returns false.
            return null;
        }

        /// <summary>
        /// Reconnects with the endpoint saved in the online access data. It checks that the server
        /// still offers an endpoint with the same security settings, optionally loads a client
        /// certificate, asks the user to trust the server certificate, and imports the online
        /// description into the Interface view. It sets the button panel online only on success.
        /// </summary>
        private CommandResult ConnectOnline(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            // A null command returns Ok without anything stored on a command.
            if (command == null)
            {
                return result;
            }

            if (command.CommandObjects == null || command.CommandObjects.Count < 1)
            {
                return command.CommandResult = result;
            }

            // Stays Error unless the import below succeeds; it also stays Error when the importer
            // or the online access data is missing, so the panel is not set online.
            var commandReturnCode = CommandReturnCodes.Error;
            var commandObjects = command.CommandObjects;
            // The first command object may implement both interfaces; each cast yields null when
            // it does not.
            var buttonPanel = commandObjects[0] as IButtonPanel;
            var onlineAccessPayload = commandObjects[0] as IOnlineAccessPayloadProvider;
            // The session identifier is set before the dialog payload and its data are read.
            onlineAccessPayload?.SetSessionIdentifier();
            var onlineAccessDialogPayload = onlineAccessPayload?.OnlineAccessDialogPayload;
            // The id of the payload's associated core object, as a string. It is used to find the
            // client certificate and to name the object in feedback messages.
            var configObjectId = onlineAccessDialogPayload?.AssociatedCoreObject?.Id.ToString();
            var onlineAccessData = onlineAccessDialogPayload?.OnlineAccessData;
            // A new description object is built from the saved one. This object receives the
            // client certificate and is the one passed to the importer.
            var endpointDescription = new EndpointDescription(onlineAccessData?.EndpointDescription);
            // The importer is taken from the Interface view, not from m_View.
            var importer = GetView(s_Interface)?.GetService<IDescriptionImporter>();

            if (importer != null && onlineAccessData != null)
            {
                try
                {
                    // If no discovered endpoint matches, the throw sends control to the catch
                    // block, which then reports a security check failure.
                    if (!LastUsedEndpointIsValid(endpointDescription, out var serverCertificate))
                    {
                        throw new Base.Exceptions.OpcUaCommunicationException(s_BadSecurityChecksFailed);
                    }

                    // A client certificate is loaded only for location WithName with an identifier
                    // that parses as uint. For example "12" becomes 12 and is looked up, while
                    // "abc" leaves ClientCertificate unset.
                    if (onlineAccessData.CertificateLocation == CertificateLocation.WithName && uint.TryParse(onlineAccessData.CertificateIdentifier, out var certificateId))
                    {
                        endpointDescription.ClientCertificate = GetCertificate(configObjectId, certificateId);
                    }

                    var opcUaOnlineSupport = m_View.GetService<IOpcUaOnlineSupport>();

                    // The server certificate is present only when the matching discovered endpoint
                    // supplied one.
                    if (serverCertificate != null)
                    {
                        // OK sets AcceptServerCertificate before import. Cancel logs a cancel
                        // balloon and returns Suppressed. Any other result falls through to the
                        // import without setting the flag.
                        switch(ShowCertificateTrustDialog(serverCertificate, endpointDescription.ApplicationName))
                        {
                            case ConfirmationResult.OK:
                                opcUaOnlineSupport.AcceptServerCertificate = true;
                                break;
                            case ConfirmationResult.Cancel:
                                HandleOpcUaOnlineCancelMessage(configObjectId, endpointDescription.EndpointUrl);

                                return command.CommandResult = new CommandResult(CommandReturnCodes.Suppressed);
                        }
                    }

                    // Any exception from the steps above, the import included, is caught below and
                    // reported as a balloon message.
                    importer.ImportOnlineDescription(endpointDescription);
                    commandReturnCode = CommandReturnCodes.Ok;
                }
                catch(Exception ex)
                {
                    // The exception decides which message key is shown; see
                    // HandleOpcUaOnlineImportError.
                    HandleOpcUaOnlineImportError(ex, configObjectId, endpointDescription.EndpointUrl);
                    commandReturnCode = CommandReturnCodes.Error;
                }
            }
            if (commandReturnCode == CommandReturnCodes.Ok)
            {
                // Needs both a non-empty endpoint URL and a button panel among the command
                // objects.
                if (!string.IsNullOrEmpty(endpointDescription?.EndpointUrl) && buttonPanel != null)
                {
                    buttonPanel.SetOnlineStatus(true);
                }
            }
            return command.CommandResult = new CommandResult(commandReturnCode);
        }

        /// <summary>
        /// Always visible; Enabled is left as it is.
        /// </summary>
        private bool ConnectOnlineUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = true;
            return true;
        }

        /// <summary>
        /// Looks up the endpoints currently offered at the saved endpoint's URL. It returns true
        /// for the first one whose security mode and security policy URI both equal the saved ones,
        /// and outputs that endpoint's server certificate when it has one.
        /// </summary>
        private bool LastUsedEndpointIsValid(IEndpointDescription lastUsedEndpoint, out X509Certificate2 serverCertificate)
        {
            serverCertificate = null;

            if (lastUsedEndpoint == null)
            {
                return false;
            }

            // If the online support service is missing, the result is null and the method returns
            // false.
            var discoveredEndpoints = m_View.GetService<IOpcUaOnlineSupport>()?.SearchEndpoints(lastUsedEndpoint?.EndpointUrl);

            if (discoveredEndpoints == null || discoveredEndpoints.Count == 0)
            {
                return false;// Server not visible on network
            }

            foreach (var endpoint in discoveredEndpoints)
            {
                // Only mode and policy URI are compared. For example, a saved Sign/Basic256Sha256
                // endpoint matches a discovered Sign/Basic256Sha256 endpoint but not a
                // SignAndEncrypt one.
                if (endpoint.SecurityMode == lastUsedEndpoint.SecurityMode && endpoint.SecurityPolicyUri == lastUsedEndpoint.SecurityPolicyUri)
                {
                    // Check the certificate
                    if (endpoint.ServerCertificate != null)
                    {
                        // The certificate bytes of the matching endpoint are turned into an
                        // X509Certificate2 for the trust dialog.
                        serverCertificate = new X509Certificate2(endpoint.ServerCertificate);
                    }
                    return true;
                }
            }
            // The server answered, but none of its endpoints has the saved security settings.
            return false; // Security options changed after disconnection
        }

        /// <summary>
        /// Sets the button panel offline and tells the Interface view, through the event observer,
        /// to disconnect its server interface list.
        /// </summary>
        private CommandResult DisconnectOnline(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            if (command == null)
            {
                return result;
            }

            if (command.CommandObjects == null)
            {
                return command.CommandResult = result;
            }

            var commandObjects = command.CommandObjects;

            (commandObjects[0] as IButtonPanel)?.SetOnlineStatus(false);

            // An optional second command object is passed as the notification's data when it is a
            // string; otherwise null is passed.
            string optionalData = null;
            if (commandObjects.Count > 1)
            {
                optionalData = commandObjects[1] as string;
            }

            // The notification targets the Interface view and the ServerInterface list type; it
            // carries no further payload.
            var eventNotification = new UserInterface.Notifications.EventNotification(NotificationType.DisconnectFromOpcServer, ViewType.Interface, OpcUa.BusinessLogic.ClientInterfaceListTypes.Types.ServerInterface, optionalData, null);

            // Nothing is sent when the view offers no IEventObserver.
            EventObserver?.Notify(eventNotification);

            return command.CommandResult = result;
        }

        private bool DisconnectOnlineUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = true;
            return true;
        }

        /// <summary>
        /// Opens the online access dialog for the first command object. When the dialog ends with
        /// OK, it saves the entered data, refreshes the panel's URI and sets the panel online. The
        /// result is Ok in every case.
        /// </summary>
        private CommandResult OnlineAccess(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            if (command == null)
            {
                return result;
            }

            if (command.CommandObjects == null)
            {
                return command.CommandResult = result;
            }

            var commandObjects = command.CommandObjects;
            var buttonPanel = commandObjects[0] as IButtonPanel;
            var onlineAccessPayload = commandObjects[0] as IOnlineAccessPayloadProvider;
            var dialog = CreateOnlineAccessDialog(onlineAccessPayload);

            // A dialog that could not be created counts as Cancel, so nothing is saved.
            var result1 = dialog?.Show() ?? DialogResult.Cancel;

            if (result1 == DialogResult.OK)
            {
                // Save comes first so that the panel's URI update can use the newly saved data.
                onlineAccessPayload?.OnlineAccessDialogPayload?.SaveOnlineAccessData();
                buttonPanel?.UpdateUri(true);
                buttonPanel?.SetOnlineStatus(true);
            }

            return command.CommandResult = result;
        }

        private bool OnlineAccessUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = true;

            return true;
        }

        /// <summary>
        /// Called from the dialog's discover command. It searches endpoints at the server address
        /// of the first command object and returns them in the result for the dialog to show.
        /// </summary>
        private CommandResult ScanForAccessibleDevices(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            if (command == null)
            {
                return result;
            }

            if (command.CommandObjects == null)
            {
                return command.CommandResult = result;
            }
            
            // If the first object is not IOnlineAccessData, the search runs with a null address.
            var onlineAccessData = command.CommandObjects[0] as IOnlineAccessData;
            var onlineSupport = m_View.GetService<IOpcUaOnlineSupport>();

            try
            {
                var endpoints = onlineSupport.SearchEndpoints(onlineAccessData?.ServerAddress);

                // ReturnValue is a two-element array: the endpoints found and the servers that
                // have no discovery URLs. The cast requires the online support service to be an
                // OnlineSupportProxy; a failed cast is caught like any other exception.
                result.ReturnValue = new object[] { endpoints, ((OnlineSupportProxy)onlineSupport).ServersWithoutDiscoveryUrls };
            }
            catch(Exception ex)
            {
                // Failure is reported as the code one above Ok. ReturnValue holds the status code
                // only for communication exceptions; for other exceptions it keeps whatever value
                // it had.
                result.ReturnCode = CommandReturnCodes.Ok + 1;

                if (ex is Base.Exceptions.OpcUaCommunicationException communicationException)
                {
                    result.ReturnValue = communicationException.StatusCode;
                }
            }

            return command.CommandResult = result;
        }

        private bool ScanForAccessibleDevicesUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = true;

            return true;
        }

        /// <summary>
        /// Marks the editor as online-selected, which disables file import, and asks the observer
        /// to clear the server interface grid. It returns Ok without storing the result on the
        /// command.
        /// </summary>
        private CommandResult ClearServerInterfaceGrid(ICommand command)
        {
            m_OnlineSelected = true;

            var result = new CommandResult(CommandReturnCodes.Ok);
            
            var observer = m_View.GetService(typeof(IEventObserver)) as IEventObserver;

            // The notification is built before the observer check; when no observer exists it is
            // simply not sent.
            var notification = new EventNotification(NotificationType.ClearServerInterfaceGrid, ViewType.Interface, BusinessLogic.ClientInterfaceListTypes.Types.ServerInterface, null, null);

            if (observer == null)
            {
                return result;
            }

            observer.Notify(notification);

            return result;
        }

        private bool ClearServerInterfaceGridUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = true;
            return true;
        }

        /// <summary>
        /// Called from the dialog's connect command with two objects: the online access data and
        /// the configuration object id. Unlike ConnectOnline it skips the endpoint availability
        /// check, takes the server certificate from the chosen endpoint, returns Suppressed on
        /// cancel without a balloon, and reports failures through the result rather than a message.
        /// </summary>
        private CommandResult ConnectFromDialog(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            if (command == null)
            {
                return result;
            }

            // Fewer than two command objects give Ok with no connection attempt.
            if (command.CommandObjects == null || command.CommandObjects.Count<2)
            {
                return command.CommandResult = result;
            }

            var commandObjects = command.CommandObjects;
            var onlineAccessData = commandObjects[0] as IOnlineAccessData;
            var configObjectId = commandObjects[1] as string;
            var endpointDescription = onlineAccessData?.EndpointDescription;
            var importer = GetView(s_Interface)?.GetService<IDescriptionImporter>();

            if (importer != null && onlineAccessData != null)
            {
                try
                {
                    // Same rule as in ConnectOnline: a certificate is loaded only for WithName
                    // with an identifier that parses as uint.
                    if (onlineAccessData.CertificateLocation == CertificateLocation.WithName && uint.TryParse(onlineAccessData.CertificateIdentifier, out var certificateId))
                    {
                        endpointDescription.ClientCertificate = GetCertificate(configObjectId, certificateId);
                    }

                    var opcUaOnlineSupport = m_View.GetService<IOpcUaOnlineSupport>();

                    // The endpoint's raw certificate bytes are wrapped for the trust dialog. OK
                    // accepts the certificate, Cancel stops with Suppressed, and any other result
                    // continues to the import.
                    if (endpointDescription.ServerCertificate != null)
                    {
                        switch (ShowCertificateTrustDialog(new X509Certificate2(endpointDescription.ServerCertificate), endpointDescription.ApplicationName))
                        {
                            case ConfirmationResult.OK:
                                opcUaOnlineSupport.AcceptServerCertificate = true;
                                break;
                            case ConfirmationResult.Cancel:
                                return command.CommandResult = new CommandResult(CommandReturnCodes.Suppressed);
                        }
                    }

                    // The selected endpoint description object itself is imported, with the client
                    // certificate set on it when one was found.
                    importer.ImportOnlineDescription(endpointDescription);
                    result.ReturnCode = CommandReturnCodes.Ok;
                }
                catch (Exception ex)
                {
                    // The caller gets the code one above Ok. For communication exceptions the
                    // exception object itself is placed in ReturnValue (ScanForAccessibleDevices
                    // places only its status code there).
                    result.ReturnCode = CommandReturnCodes.Ok + 1;

                    if (ex is Base.Exceptions.OpcUaCommunicationException communicationException)
                    {
                        result.ReturnValue = communicationException;
                    }
                }
            }

            return command.CommandResult = result;
        }

        private bool ConnectFromDialogUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Visible = true;
            return true;
        }

        /// <summary>
        /// Adds the discover and connect commands to the payload, sets the session identifier, and
        /// asks the view manager to show the online access view in a new frame group with the
        /// payload as argument. It returns that frame's IDialogFrame, or null if any step yields
        /// null.
        /// </summary>
        private IDialogFrame CreateOnlineAccessDialog(IOnlineAccessPayloadProvider payloadProvider)
        {
            AddCommandsToPayload(payloadProvider.OnlineAccessDialogPayload);
            payloadProvider.SetSessionIdentifier();
            return (m_View.GetService<IWorkingContext>()?.DlcManager?.Load("Siemens.Automation.FrameApplication.ViewManager") as IViewManager)?.CreateFrameGroup(null)?.Show(m_OnlineAccessViewId, new object[] { payloadProvider.OnlineAccessDialogPayload })?.GetService<IDialogFrame>();
        }

        /// <summary>
        /// Nothing is added for a null payload. If the command processor cannot be loaded, both
        /// payload commands are set to null.
        /// </summary>
        private void AddCommandsToPayload(IOnlineAccessDialogPayload payload)
        {
            if (payload == null)
            {
                return;
            }

            var commandProcessor = m_View.GetService<IWorkingContext>()?.DlcManager?.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            // This instance is the target of both commands, so they reach the
            // ScanForAccessibleDevices and ConnectFromDialog entries registered in the
            // constructor.
            payload.DiscoverCommand = commandProcessor?.CreateCommand("OpcUaClientEditor.ScanForAccessibleDevices", null, null, this);
            payload.ConnectCommand = commandProcessor?.CreateCommand("OpcUaClientEditor.ConnectFromDialog", null, null, this);
        }

        /// <summary>
        /// Shows the untrusted-server-certificate question through a FeedbackDisplayer and returns
        /// the user's ConfirmationResult. The message gets a link label that opens the certificate
        /// details, followed by the server name.
        /// </summary>
        private ConfirmationResult ShowCertificateTrustDialog(X509Certificate2 serverCertificate, string serverName)
        {
            var linkLabel = new MessageCellUILinkLabel(new OpcUaCertificateLinkLabelDataContainer(new MultiLanguageString("LinkCertificateDetails", typeof(Siemens.Welrator.OpcUa.Resources.Feedback)), serverCertificate));
            var messageCellParameter = new MessageCellParameters(null, string.Empty, false, new object[2] { linkLabel, serverName } );
            return new FeedbackDisplayer(m_View.GetService<IWorkingContext>(), null)
                .DisplayInfoMessage(FeedbackMessageCodes.Q_20722_UNTRUSTED_SERVER_CERTIFICATE, messageCellParameter).ConfirmationResult;
        }

        /// <summary>
        /// Toggles expand/collapse of the tree view grid through ExpandCollapseProxy and returns Ok
        /// without storing it on the command.
        /// </summary>
        private CommandResult ExpandCollapseTreeViewGrid(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            var expandCollapseProxy = new ExpandCollapseProxy(m_View);
            expandCollapseProxy.ExpandCollapseGrid();

            return result;
        }

        private bool ExpandCollapseTreeViewGridUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            // Enabled ends up equal to whether the parent of the editor frame control holds the
            // focus.
            updateUi.Enabled = m_View.ViewFrame.FrameControl.Parent.ContainsFocus;
            return true;
        }

        private CommandResult ExpandCollapseInterfaceGrid(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok);

            var expandCollapseProxy = new ExpandCollapseProxy(m_View);
            // The same proxy, here asked for the Interface view's grid.
            expandCollapseProxy.ExpandCollapseGrid(ViewType.Interface);

            return result;
        }

        private bool ExpandCollapseInterfaceGridUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            // Here the frame control itself must hold the focus, and the server interface must not
            // be online.
            updateUi.Enabled = m_View.ViewFrame.FrameControl.ContainsFocus && !IsOnline();
            return true;
        }
        
        /// <summary>
        /// The flag is cleared before the read-only check, so it is reset even when nothing is
        /// loaded.
        /// </summary>
        private CommandResult LoadExistingOpcUaDescription(ICommand command)
        {
            m_OnlineSelected = false;

            var result = new CommandResult(CommandReturnCodes.Ok);

            if (IsReadOnly())
            {
                return result;
            }

            var dataLoader = new ServerInterfaceDataLoaderProxy(m_View);

            // When the proxy reports failure, the code one above Ok is returned and the command's
            // result is not set.
            if (!dataLoader.LoadExistingOpcUaDescription())
            {
                return new CommandResult(CommandReturnCodes.Ok + 1);
            }

            return command.CommandResult = result;
        }

        private bool LoadExistingOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = true;
            return true;
        }

        /// <summary>
        /// Asks for a file, shows a one-step cancelable progress window, and imports the file with
        /// the view's IDescriptionImporter. After a successful import it saves the file as the XML
        /// interface file. A read-only project gives Ok without any dialog.
        /// </summary>
        private CommandResult ImportOpcUaDescription(ICommand command)
        {
            if (IsReadOnly())
            {
                return new CommandResult(CommandReturnCodes.Ok);
            }

            var workingContext = m_View.GetService(typeof(IWorkingContext)) as IWorkingContext;
            var importFileName = GetImportFileName();

            // Starts as the code one above Ok and changes to Ok only after a successful import, so
            // a cancelled dialog or a failed import both report that value.
            var result = CommandReturnCodes.Ok + 1;

            if (string.IsNullOrEmpty(importFileName))
            {
                return command.CommandResult = new CommandResult(result);
            }

            // The progress window is disposed when the block ends, whether or not the import
            // succeeded.
            using (var progress = new Siemens.Welrator.OpcUa.UserInterface.ProgressWindow.ProgressWindow())
            {
                // Deterministic progress with a total of 1 and cancel allowed; the step text
                // includes the chosen file name.
                progress.Init(workingContext,
                    Siemens.Welrator.OpcUa.UserInterface.Utilities.MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.ImportCaption),
                    Siemens.Welrator.OpcUa.UserInterface.Utilities.MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.DescriptionImportText),
                    Siemens.Welrator.OpcUa.UserInterface.Utilities.MultiLingual.Load(() => Siemens.Welrator.OpcUa.Resources.ProgressWindow.ImportProgressText, MultilingualTextFactory.CreateStringBased(importFileName)), 
                    ProgressType.Deterministic, 1, true);

                progress.Begin();

                var configurationDomainLogic = m_View.GetService<IClientInterfaceEditorDomainLogic>();

                var clientInterfaceDescriptionImporter = m_View.GetService<IDescriptionImporter>();
                // The importer receives the progress window's Cancelable so the user can stop the
                // import. A missing importer counts as failure.
                if (clientInterfaceDescriptionImporter != null && clientInterfaceDescriptionImporter.ImportDescription(importFileName, progress.Cancelable))
                {
                    // The XML file is saved only after the import succeeds, so a failed import
                    // leaves the saved file unchanged.
                    configurationDomainLogic?.SaveXmlInterfaceFile(importFileName);
                    result = CommandReturnCodes.Ok;
                }
            }

            return command.CommandResult = new CommandResult(result);
        }

        private bool ImportOpcUaDescriptionUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Enabled only for view type ReaderWriterMethod, while the parent frame has focus, the
            // project and databases are writable, and no online grid selection is active.
            updateUi.Enabled = false;

            if (GetViewType() == ViewType.ReaderWriterMethod)
            {
                updateUi.Enabled = m_View.ViewFrame.FrameControl.Parent.ContainsFocus && !IsReadOnly() && !m_OnlineSelected;
            }

            return true;
        }

        /// <summary>
        /// The view answers a request for typeof(string) with the client configuration object's id.
        /// It is used by the database lookups and by the consistency check.
        /// </summary>
        private string ClientConfigurationObjectId => m_View.GetService(typeof(string)) as string;

        /// <summary>
        /// Runs the consistency check for the selected tree node's data node, then rebuilds the
        /// grids. It returns the code two above Ok when no node is selected or the node is not a
        /// read, write or method list.
        /// </summary>
        private CommandResult ExecuteClientInterfaceConsistencyCheck(ICommand command)
        {
            var result = new CommandResult(CommandReturnCodes.Ok + 2);

            var selectedOpcTreeNode = GetSelectedOpcTreeNode();

            if (selectedOpcTreeNode == null)
            {
                return command.CommandResult = result;
            }

            var singleTreeNodeSelected = IsValidOpcTreeNodeSelected(selectedOpcTreeNode);

            if (!singleTreeNodeSelected)
            {
                return command.CommandResult = result;
            }
            
            // The check runs on the list behind the selected node, within the current client
            // configuration object.
            var clientConsistencyCheckService = m_ServiceProvider.GetService<IClientConsistencyCheckService>();
            clientConsistencyCheckService.ExecuteConsistencyCheck(ClientConfigurationObjectId, selectedOpcTreeNode.DataNode);

            // The tree grid is rebuilt first, then the same node is selected again in the tree
            // view, and then the centre (ReadWrite) grid is rebuilt.
            GetTreeViewGrid().Body.Rebuild();

            RowSelectorService.SetSelectionForView(GetView(s_TreeView), selectedOpcTreeNode);

            GetCenterGrid().Body.Rebuild();
            
            return command.CommandResult = new CommandResult(CommandReturnCodes.Ok);
        }

        /// <summary>
        /// Enables the check only when all four conditions hold. It returns false, leaving Enabled
        /// false, when the Interface view has no browsable grid.
        /// </summary>
        private bool ExecuteClientInterfaceConsistencyCheckUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;
            
            if (!(GetServerInterfaceGrid() is IBrowsableGrid browsableGrid))
            {
                return false;
            }
            
            var allClientInterfacesAreFilled = browsableGrid.Count > 0;
            // More than one row is needed; for example a centre grid with exactly 1 row keeps the
            // command disabled.
            var centerViewContainsInterfaces = GetCenterGrid().Body.Rows.Count > 1;
            var singleNodeisSelectedAndOnlyReadWriteOrMethod = IsValidOpcTreeNodeSelected(GetSelectedOpcTreeNode());
            
            // The single & operators evaluate every condition even when an earlier one is already
            // false.
            updateUi.Enabled = !IsReadOnly() & allClientInterfacesAreFilled & centerViewContainsInterfaces & singleNodeisSelectedAndOnlyReadWriteOrMethod;

            return true;
        }
        
        /// <summary>
        /// Finds a sibling view by name through the model change service; the result is null when
        /// the service or the view is missing.
        /// </summary>
        private IView GetView(string viewName)
        {
            return (m_View?.GetService(typeof(IModelChangeService)) as IModelChangeService)?.GetView(viewName);
        }

        private IBrowsable GetServerInterfaceGrid()
        {
            return GetView(s_Interface)?.GetService(typeof(IBrowsable)) as IBrowsable;
        }

        private IGrid GetTreeViewGrid()
        {
            return GetView(s_TreeView)?.GetService(typeof(IGrid)) as IGrid;
        }

        private IGrid GetCenterGrid()
        {
            return GetView(s_ReadWrite)?.GetService(typeof(IGrid)) as IGrid;
        }

        /// <summary>
        /// Takes the first row identifier of the first selected area of the tree grid (the default
        /// selection when nothing is explicitly selected). The result is null when that identifier
        /// is not an OpcTreeNode or the grid has no selection.
        /// </summary>
        private OpcTreeNode GetSelectedOpcTreeNode()
        {
            var selection = GetTreeViewGrid()?.Body?.SelectionManager?.Selection;

            return selection?.FirstSelectedAreaConsideringDefaultSelection.RowIdentifiers[0] as OpcTreeNode;
        }

        /// <summary>
        /// True only for a non-null node whose DataNode is a ReadList, WriteList or MethodList; a
        /// null node gives false.
        /// </summary>
        private static bool IsValidOpcTreeNodeSelected(OpcTreeNode selectedNode)
        {
            var opcTreeNodeSelected = selectedNode != null;
            
            if (opcTreeNodeSelected)
            {
                var readList = selectedNode?.DataNode as ReadList;
                var writeList = selectedNode?.DataNode as WriteList;
                var methodList = selectedNode?.DataNode as MethodList;

                if (readList != null || writeList != null || methodList != null)
                {
                    return opcTreeNodeSelected;
                }

                return false;
            }

            return opcTreeNodeSelected;
        }

        /// <summary>
        /// Turns one command object into a list handler. A tree node yields its DataNode when that
        /// is an IInterfaceListHandler. A grid row with a data node yields a new NodeListHandler
        /// with empty names that holds just that node. Anything else yields null.
        /// </summary>
        private static IInterfaceListHandler GetClientInterfaceListHandlerFromCommandObject(object commandObject) 
        {
            var opcTreeNode = commandObject as OpcTreeNode;
            if (opcTreeNode != null)
            {
                return opcTreeNode.DataNode as IInterfaceListHandler;
            }

            var gridRow = commandObject as OpcUaCommonGridRow;
            if (gridRow?.DataNode != null)
            {
                var handler = new NodeListHandler(string.Empty, string.Empty);
                handler.AddNode(gridRow.DataNode);
                return handler;
            }

            return null;
        }

        /// <summary>
        /// Collects list handlers for the command objects, marks each found core object's parent
        /// for automark, and raises a delete notification. Read-only projects and null commands
        /// give Ok with nothing deleted.
        /// </summary>
        private CommandResult DeleteRow(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);

            if (command == null)
            {
                return commandResult;
            }

            if (IsReadOnly())
            {
                return commandResult;
            }

            var clientInterfaceListHandlers = new List<IInterfaceListHandler>();

            // Objects that cannot be turned into a handler are skipped; the rest keep their order.
            foreach (var commandObject in command.CommandObjects)
            {
                var clientInterfaceData = GetClientInterfaceListHandlerFromCommandObject(commandObject);
                if (clientInterfaceData != null)
                {
                    clientInterfaceListHandlers.Add(clientInterfaceData);

                    // The parent of the deleted core object, not the object itself, is added as
                    // the automark object.
                    var coreObj = m_ObjectFrameNavigationService.LookupCoreObject(clientInterfaceData.CoreObjectId);
                    if (coreObj != null)
                    {
                        command.AddAutomarkObject(coreObj.GetParent());
                    }
                }
            }

            // The untouched command objects go along so the notification's data package can refer
            // back to them.
            SendNotification(clientInterfaceListHandlers, command.CommandObjects);

            return command.CommandResult = commandResult;
        }

        private bool DeleteRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Precedence: either (tree view and valid tree node) or (read/write/method list and no
            // nested row), and in both cases the project must be writable.
            updateUi.Enabled = (IsTreeView() && IsValidNode(command.CommandObjects) 
                                || IsReadWriteOrMethodList() && !IsChildRow(command)) && !IsReadOnly();

            return true;
        }

        /// <summary>
        /// True as soon as any grid row among the command objects has another OpcUaCommonGridRow as
        /// parent; such nested rows block delete.
        /// </summary>
        private static bool IsChildRow(ICommand command)
        {
            if (command == null)
            {
                return false;
            }

            foreach (var gridRow in command.CommandObjects.OfType<OpcUaCommonGridRow>())
            {
                if (gridRow.Parent is OpcUaCommonGridRow)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Stops on a null or empty list or when validation fails. Otherwise it derives
        /// notification type, view type and data package from the handlers and sends a
        /// NodeDeleteNotification to the view's observer.
        /// </summary>
        private void SendNotification(IReadOnlyList<IInterfaceListHandler> data,System.Collections.IList commandObjects)
        {
            if (data == null)
            {
                return;
            }

            if (data.Count == 0)
            {
                return;
            }

            if (!m_DataValidationService.IsDataValid(data))
            {
                return;
            }

            var notificationType = DataValidationService.EvaluateNotficationType(data);
            var viewType = DataValidationService.EvaluateViewType(data);

            var dataPackage = DataValidationService.EvaluateDataPackage(notificationType, data, commandObjects);

            var eventObserver = m_View.GetService(typeof(IEventObserver)) as IEventObserver;

            var notification = new NodeDeleteNotification(dataPackage, viewType, notificationType);

            if (eventObserver == null)
            {
                return;
            }

            eventObserver.Notify(notification);
        }
        
        private static CommandResult Cut(ICommand command)
        {
            //Not possible to cut a node. Do nothing!
            return command.CommandResult = new CommandResult(CommandReturnCodes.Ok);
        }
        
        /// <summary>
        /// Always disabled, matching the Cut handler, which does nothing.
        /// </summary>
        private static bool CutUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = false;

            return true;
        }

        /// <summary>
        /// Starts in-place editing of the tree node name cell for exactly one selected row. No
        /// selection, no identifiers, or more than one row (for example two selected nodes) returns
        /// Ok without editing and without storing the result on the command.
        /// </summary>
        private CommandResult TreeRename(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);

            if (IsReadOnly())
            {
                return commandResult; 
            }

            var grid = m_View.GetService<IGrid>();

            if (grid == null)
            {
                return commandResult;
            }

            var selection = grid.Body.SelectionManager.Selection;

            var area = selection?.FirstSelectedAreaConsideringDefaultSelection;

            if (area == null)
            {
                return commandResult;
            }

            var identifiers = area.RowIdentifiers;

            if (identifiers == null)
            {
                return commandResult;
            }

            if (identifiers.Length != 1)
            {
                return commandResult;
            }

            var identifier = identifiers[0];

            // Edits the cell of the TreeViewNodeColumn for that row with the dialog edit mode.
            grid.Body.EditCell("TreeViewNodeColumn", identifier, EditModes.WithDialog);
            
            return command.CommandResult = commandResult;
        }

        /// <summary>
        /// Renaming in the list views is left to RenameAttributeService, which builds the command
        /// result itself.
        /// </summary>
        private CommandResult RenameVariable(ICommand command)
        {
            var renameAttributeService = new RenameAttributeService(m_View);
            return renameAttributeService.RenameAttribute(command);
        }

        /// <summary>
        /// The tree view is tested first; any other view that is not a read/write/method list gets
        /// Ok with nothing renamed.
        /// </summary>
        private CommandResult ApplicationRename(ICommand command)
        {
            if (IsTreeView())
            {
                return TreeRename(command);
            }

            return IsReadWriteOrMethodList() ? RenameVariable(command) : new CommandResult(CommandReturnCodes.Ok);
        }

        private bool ApplicationRenameUi(ICommand command, ICommandUIUpdate updateUi)
        {
            // Tree rename needs a valid tree node. List rename needs a row without a parent, as
            // checked by RenameAttributeService.HasParent. Both need a writable project.
            var isTreeRename = IsTreeView() && IsValidNode(command.CommandObjects) && !IsReadOnly();

            var isReadWriteRename = IsReadWriteOrMethodList() && !IsReadOnly() && !RenameAttributeService.HasParent(command);

            updateUi.Enabled = isTreeRename || isReadWriteRename;

            return true;
        }

        /// <summary>
        /// Copies the command objects with CommonClipboard and returns its result; read-only state
        /// or an empty object list gives Ok without copying.
        /// </summary>
        private CommandResult Copy(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);

            if (IsReadOnly())
            {
                return commandResult;
            }

            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return commandResult;
            }

            // The clipboard helper is disposed once the copy has finished.
            using (var clipboard = new CommonClipboard(m_View))
            {
                commandResult = clipboard.CommonCopy(command, false);
            }
            
            return commandResult;
        }

        private bool CopyUi(ICommand command, ICommandUIUpdate updateUi)
        {
            updateUi.Enabled = IsTreeView() && ValidSelectedNodeForCopy(command) && !IsReadOnly();
            return true;
        }

        /// <summary>
        /// Returns the grid index of the single tree node among the command objects, used as start
        /// index for the paste notification. Zero or several tree nodes give 0; for example two
        /// selected nodes give 0.
        /// </summary>
        private int FindStartIndexOfTreeNode(ICommand command)
        {
            var grid = m_View.GetService<IBrowsableGrid>();

            var treeNodes = command.CommandObjects.OfType<OpcTreeNode>().ToList();

            if (treeNodes.Count != 1)
            {
                return 0;
            }

            return grid.IndexOf(treeNodes[0]);
        }

        /// <summary>
        /// Same rule for OpcUaCommonGridRow objects in list views.
        /// </summary>
        private int FindStartIndexOfRow(ICommand command)
        {
            var grid = m_View.GetService<IBrowsableGrid>();

            var rows =command.CommandObjects.OfType<OpcUaCommonGridRow>().ToList();

            if (rows.Count != 1)
            {
                return 0;
            }

            return grid.IndexOf(rows[0]);
        }
        
        private int FindStartIndex(ICommand command)
        {
            return !IsTreeView() ? FindStartIndexOfRow(command) : FindStartIndexOfTreeNode(command);
        }
        
        /// <summary>
        /// Pastes clipboard tree nodes through TreeNodeClipboard with Rebuild as callback, then
        /// notifies the observer of the pasted items and their start index. Both steps run while
        /// the clipboard object is still alive.
        /// </summary>
        private CommandResult TreeNodePaste(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);

            if (IsReadOnly())
            {
                return commandResult;
            }

            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return commandResult;
            }

            using (var clipBoard = new TreeNodeClipboard(m_View))
            {
                commandResult = clipBoard.Paste(command, Rebuild);
                // The notification is skipped when ReturnValue is not a List<IBrowsable>, because
                // the cast then yields null.
                SendCopyPasteNotifcation(commandResult.ReturnValue as List<IBrowsable>, FindStartIndex(command));
            }
            return commandResult;
        }

        private CommandResult PasteRow(ICommand command)
        {
            var commandResult = new CommandResult(CommandReturnCodes.Ok);

            if (IsReadOnly())
            {
                return commandResult;
            }

            // A missing IViewType service gives null, which is not Tree, so the paste returns Ok
            // and does nothing.
            var viewType = m_View.GetService<IViewType>()?.GetViewType;

            if (command.CommandObjects == null || command.CommandObjects.Count <= 0)
            {
                return commandResult;
            }

            if (viewType != ViewType.Tree)
            {
                return commandResult;
            }

            return TreeNodePaste(command);
        }

        /// <summary>
        /// IsDeleted opens a TreeNodeClipboard on each UI update, so paste stays disabled while any
        /// clipboard node's core object is missing or being deleted.
        /// </summary>
        private bool PasteRowUi(ICommand command, ICommandUIUpdate updateUi)
        {
            var isTreeNodeSelected =  IsTreeView() && IsValidTreeNode(command);

            updateUi.Enabled = isTreeNodeSelected && !IsReadOnly() && !IsDeleted(command);

            return true;
        }

        /// <summary>
        /// Gives only Tree or ReaderWriter, depending on what the type validator reports.
        /// </summary>
        private ViewType GetViewType()
        {
            var viewType = ViewType.ReaderWriter;
            if (IsTreeView())
            {
                viewType = ViewType.Tree;
            }

            return viewType;
        }
        
        /// <summary>
        /// Keeps only objects of the matching row type and collects their data nodes in order;
        /// other objects are dropped.
        /// </summary>
        private static List<IDataNode> GetOpcUaTreeNodeToPaste(IEnumerable<IBrowsable> browsables)
        {
            return browsables.OfType<OpcTreeNode>().Select(row => row.DataNode).ToList();
        }

        private static List<IDataNode> GetOpcUaCommonGridRowToPaste(IEnumerable<IBrowsable> browsables)
        {
            return browsables.OfType<OpcUaCommonGridRow>().Select(row => row.DataNode).ToList();
        }

        /// <summary>
        /// List views use grid rows and the tree view uses tree nodes, matching FindStartIndex.
        /// </summary>
        private List<IDataNode> GetDataNodes(IEnumerable<IBrowsable> browsables)
        {
            return !IsTreeView() ? GetOpcUaCommonGridRowToPaste(browsables) : GetOpcUaTreeNodeToPaste(browsables);
        }

        /// <summary>
        /// Resolved from the view on every access rather than stored.
        /// </summary>
        private IEventObserver EventObserver => m_View.GetService(typeof(IEventObserver)) as IEventObserver;

        /// <summary>
        /// Sends a CopyPasteNotification with the pasted data nodes, the start index and the
        /// current view type; a null list sends nothing.
        /// </summary>
        private void SendCopyPasteNotifcation(IEnumerable<IBrowsable> browsables, int startIndex)
        {
            if (browsables == null)
            {
                return;
            }

            var dataNodes = GetDataNodes(browsables);

            var viewType = GetViewType();

            var copyPasteNotification = new CopyPasteNotification(dataNodes, startIndex, viewType);

            EventObserver?.Notify(copyPasteNotification);
        }
        
        private static void Rebuild(IBrowsable browsable)
        {
        }

        /// <summary>
        /// Every check through the type validator gives false when the view offers no
        /// IViewNodeTypeValidator.
        /// </summary>
        private bool IsValidNode(System.Collections.IList commandObjects)
        {
            return TypeValidator != null && TypeValidator.IsValidTreeNode(commandObjects);
        }

        private bool IsValidTreeNode(ICommand command)
        {
            return TypeValidator != null && TypeValidator.IsValidTreeNodeForPasteOperation(command);
        }

        /// <summary>
        /// Looked up anew on every access, so the helpers below may each query the view several
        /// times.
        /// </summary>
        private IViewNodeTypeValidator TypeValidator => m_View.GetService(typeof(IViewNodeTypeValidator)) as IViewNodeTypeValidator;
        
        private bool ValidSelectedNodeForCopy(ICommand command)
        {
            return TypeValidator != null && TypeValidator.ValidSelectedNodeForCopyOperation(command);
        }

        private bool IsTreeView()
        {
            return TypeValidator != null && TypeValidator.IsTreeView();
        }

        private bool IsReadWriteOrMethodList()
        {
            return TypeValidator != null && TypeValidator.IsReadWriteOrMethodList();
        }
        
        /// <summary>
        /// True only when the core persistence can be loaded and reports read-only.
        /// </summary>
        private bool IsProjectReadOnly()
        {
            return (m_View.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager?.Load("Siemens.Automation.ObjectFrame.CorePersistence") is ICorePersistence corePersistence && corePersistence.IsReadOnly;
        }

        /// <summary>
        /// A missing configuration DB, or one without an IECPL object, counts as writable.
        /// </summary>
        private bool IsConfigDBReadOnly()
        {
            if (m_ConfigurationDb == null)
            {
                return false;
            }
            return IecplUtilities.GetIECPLObject(m_ConfigurationDb)?.IsReadOnly ?? false;
        }

        private bool IsStorageDbReadOnly()
        {
            if (m_StorageDb == null)
            {
                return false;
            }
            return IecplUtilities.GetIECPLObject(m_StorageDb)?.IsReadOnly ?? false;
        }

        /// <summary>
        /// The editor is read-only when the project, the configuration DB or the storage DB is
        /// read-only.
        /// </summary>
        private bool IsReadOnly()
        {
            return IsProjectReadOnly() || IsConfigDBReadOnly() || IsStorageDbReadOnly();
        }

        /// <summary>
        /// Reads the "ConfigDbGuid" attribute from the configuration object's IOpcUaExpandoData
        /// attribute set and looks up the core object with that GUID. It returns null when the
        /// configuration object is not found.
        /// </summary>
        private ICoreObject GetConfigurationDb()
        {
            var configObj = m_ObjectFrameNavigationService.LookupCoreObject(ClientConfigurationObjectId);

            if (configObj == null)
            {
                return null;
            }

            var strGuid = (configObj.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet)?.GetAttribute("ConfigDbGuid") as string;

            // A missing or empty attribute leads to a lookup with Guid.Empty; a non-empty string
            // is parsed with new Guid.
            return m_ObjectFrameNavigationService.LookupCoreObject(string.IsNullOrEmpty(strGuid) ? Guid.Empty : new Guid(strGuid));
        }

        /// <summary>
        /// Same steps as GetConfigurationDb, using the "StorageDbGuid" attribute.
        /// </summary>
        private ICoreObject GetStorageDb()
        {
            var configObj = m_ObjectFrameNavigationService.LookupCoreObject(ClientConfigurationObjectId);

            if (configObj == null)
            {
                return null;
            }

            var strGuid = (configObj.GetAttributeSet(typeof(IOpcUaExpandoData)) as IGenericAttributeSet)?.GetAttribute("StorageDbGuid") as string;

            return m_ObjectFrameNavigationService.LookupCoreObject(string.IsNullOrEmpty(strGuid) ? Guid.Empty : new Guid(strGuid));
        }

        /// <summary>
        /// Reads the objects waiting on the tree clipboard. It returns true when any tree node
        /// whose data node is a ClientInterfaceTreeViewNodeListHandler with a core object id points
        /// to a core object that cannot be found or is deleted or being deleted.
        /// </summary>
        private bool IsDeleted(ICommand command)
        {
            using (var clipboard = new TreeNodeClipboard(m_View))
            {
                clipboard.GetObjectsToPaste(command, out var sourceData);

                // Only clipboard data held as List<object> is checked; any other form gives false.
                var rows = (sourceData as List<object>)?.OfType<OpcTreeNode>();

                if (rows == null)
                {
                    return false;
                }

                foreach (var treeNode in rows)
                {
                    var nodeListHandler = treeNode.DataNode as ClientInterfaceTreeViewNodeListHandler;

                    // Nodes without such a handler or without an id are skipped; for example, a
                    // copied node whose object was deleted after copying makes this method return
                    // true.
                    if (nodeListHandler?.CoreObjectId != null)
                    {
                        var coreObj = m_ObjectFrameNavigationService?.LookupCoreObject(nodeListHandler.CoreObjectId);

                        if (coreObj == null)
                        {
                            return true;
                        }

                        if (coreObj.IsDeleted || coreObj.IsDeleting)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Logs a balloon message for a failed connection. The message key starts as
        /// "Online_ConnectionFailed" and is replaced for the security-check and identity-token
        /// status codes. Its parameters are the endpoint URL and the name of the configuration core
        /// object.
        /// </summary>
        private void HandleOpcUaOnlineImportError(Exception exception, string coreObjId, string endpointUrl)
        {
            var obj = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjId);

            string errorMessage = "Online_ConnectionFailed";

            var parameters = new MessageCellParameters(null, new object[]{ endpointUrl, obj.GetName() });

            if (exception is Base.Exceptions.OpcUaCommunicationException opcUaCommunicationException)
            {
                // Other status codes, and exceptions that are not OpcUaCommunicationException,
                // keep the generic connection-failed key.
                switch (opcUaCommunicationException.StatusCode)
                {
                    case s_BadSecurityChecksFailed:
                        errorMessage = "Online_SecurityCheckFailed";
                        break;
                    case s_BadIdentityTokenInvalid:
                    case s_BadIdentityTokenRejected:
                        errorMessage = "Online_InvalidCredentials";
                        break;
                }
            }

            // Show using global feedback service
            m_View.GetService<IClientInterfaceEditorDomainLogic>()?.FeedbackDisplayer.LogMessage(errorMessage, parameters, DisplayStrategy.ShowBalloon);
        }

        /// <summary>
        /// Logs the balloon shown when the user declines to trust the server certificate, with the
        /// same parameters as the error message.
        /// </summary>
        private void HandleOpcUaOnlineCancelMessage(string coreObjectId, string endpointUrl)
        {
            var obj = m_ObjectFrameNavigationService?.LookupCoreObject(coreObjectId);

            string errorMessage = "Online_UntrustedServerCertificateCanceled";

            var parameters = new MessageCellParameters(null, new object[] { endpointUrl, obj.GetName() });

            // Show using global feedback service
            m_View.GetService<IClientInterfaceEditorDomainLogic>()?.FeedbackDisplayer.LogMessage(errorMessage, parameters, DisplayStrategy.ShowBalloon);
        }

        /// <summary>
        /// Returns true, if client has read the live data according to the endpoint description from the server
        /// </summary>
        public bool IsOnline()
        {
            // Asks the Interface view's online support whether it is online; a missing view or
            // service gives false.
            var interfaceView = GetView(s_Interface);
            if (interfaceView == null)
            {
                return false;
            }
            var opcUaOnlineSupport = interfaceView.GetService(typeof(IOpcUaOnlineSupport)) as IOpcUaOnlineSupport;
            if (opcUaOnlineSupport != null)
            {
                return opcUaOnlineSupport.IsOnline;
            }
            return false;
        }
        #endregion
    }
}
