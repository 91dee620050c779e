/*
 * Connects the stored settings of one OPC UA client connection to a property-grid UI. It builds a
 * container of command-based property adapters whose getter, setter and validator callbacks all
 * point back into this class. Reads and writes go through a client-properties handler that is
 * fetched lazily from the configuration object adapter. Each setter changes that handler and then
 * passes the whole handler back through SetClientInterfaceProperties. A change notifier created in
 * the constructor raises a cache-update event that drops the cached handler, so the next access
 * fetches it again, while node-list, node-stream, XML and backup calls go straight to the same
 * configuration object adapter.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using JetBrains.Annotations;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.Model;

using Siemens.Welrator.OpcUa.Model;
using Siemens.Welrator.OpcUa.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Adapter;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
   /// <summary>
   /// Low level data access class for the client connections' communication parameter.
   /// </summary>
    internal class ClientConfigurationDataHandler : IClientConfigurationDataHandler
    {
        #region Types

        /// <summary>
        /// Names which of the three server URI parts a validator is checking. ValidateServerUri
        /// puts the candidate value into that slot and takes the other two parts from the stored
        /// properties.
        /// </summary>
        enum ServerUriComponent {Address, Port, Path};

        #endregion


        #region Member

        #region coreobject handling and dirty flags
        /// <summary>
        /// Change notifier for the configuration core object. It is handed to every property
        /// adapter and returned from GetService for IChangeable. Its cache-update event clears the
        /// cached properties handler. Dispose sets it to null.
        /// </summary>
        private CoreAttributeChangeNotifier m_Notifier;

        #endregion

        #region Adapters and Co

        /// <summary>
        /// The Configuration object adapter provides a common interface to the client object.
        /// The client object is stored on coreObject level (for server objects) or in OMSDB data structurae (for EVVAZA objects).
        /// The configuration adapter provides all the coreObject id based accesses.
        /// </summary>
        private readonly IConfigurationObjectAdapter m_ConfigurationObjectAdapter;
       
        /// <summary>
        /// Connection parameter data handler 
        /// </summary>
        private IClientPropertiesDataHandler m_ClientPropertiesDataHandler;

        /// <summary>
        /// Nodelist data handler
        /// </summary>
        private IClientInterfaceListsHandler m_NodeListsDataHandler;

        #endregion

        #region Services

        #region validation service

        /// <summary>
        /// Field-level checks behind the Validate* callbacks. The constructor creates it from the
        /// service factory.
        /// </summary>
        private IOpcUaClientInterfaceValidationService m_ValidationService;

        /// <summary>
        /// Container built by the latest GetClientPropertiesPropertyContainer call.
        /// ValidateSecurityPolicy looks up the message-mode adapter in it by tag, so the builder
        /// and the validators share this state.
        /// </summary>
        private PropertyContainer m_PropertyContainer;

        #endregion

        #region factory support
        /// <summary>
        /// The Service Factory is used for coreobject operations and to set EVVAZA dirty in EVVAZA context.
        /// </summary>
        private IServiceFactory m_ServiceFactory;

        #endregion

        #region dispose attributes
        /// <summary>
        /// Set by Dispose(bool) so the notifier is unhooked and disposed at most once.
        /// </summary>
        private bool m_DisposedValue = false;

        #endregion



        #region node library handling (currently not used)
        /// <summary>
        /// node library handling
        /// </summary>
        public object NodeLibraryHandler //currently not used
        { get; }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Both arguments must be non-null, or ArgumentNullException names the one that is missing.
        /// The configuration adapter must be stored before the notifier is built, because
        /// GetConfigurationCoreObjectId reads it to look up the core object. If the factory has no
        /// navigation service, the ?. operator passes null as the core object to the notifier.
        /// </summary>
        internal ClientConfigurationDataHandler([NotNull]IServiceFactory serviceFactory,[NotNull]IConfigurationObjectAdapter configurationObjectAdapter)
        {
            if (null == serviceFactory)
            {
                throw new ArgumentNullException("serviceFactory");
            }
            if (null == configurationObjectAdapter)
            {
                throw new ArgumentNullException("configurationObjectAdapter");
            }

            this.m_ConfigurationObjectAdapter = configurationObjectAdapter;
            // The node-lists handler is fetched once here. GetClientInterfaceListsHandler later
            // returns this same instance and never fetches it again.
            this.m_NodeListsDataHandler = this.m_ConfigurationObjectAdapter.GetNodeListsHandler();
            this.m_Notifier = new CoreAttributeChangeNotifier(this,
                                        serviceFactory,
                                        serviceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(this.GetConfigurationCoreObjectId()),
                                        OpcUa_AttributeTags.CoreId2TagMap());
             
            // Subscribing here ties the lazy ClientPropertiesDataHandler to core object changes.
            // Dispose removes this same handler before it disposes the notifier.
            this.m_Notifier.OnUpdateCoreObjectCache            += this.UpdateCoreObjectCache;

            this.m_ServiceFactory = serviceFactory;
            // The validation service is built from the same factory that the notifier received.
            this.m_ValidationService = new ClientInterfaceValidationService(this.m_ServiceFactory);
          
        }
        #region IClientConfigurationDataHandler members

        /// <summary>
        /// Handles the notifier's cache-update event. The sender and arguments are ignored, and the
        /// only effect is dropping the cached properties handler.
        /// </summary>
        private void UpdateCoreObjectCache(object sender, EventArgs eventArgs)
        {
            this.InvalidatePropertyDataHandler();
        }

        internal void InvalidatePropertyDataHandler()
        {
            // The ClientPropertiesDataHandler property fetches the handler again from the
            // configuration object adapter on its next read, so later getters and setters work on
            // current data.
            this.m_ClientPropertiesDataHandler = null;
        }

        IClientInterfaceListsHandler IClientConfigurationDataHandler.GetClientInterfaceListsHandler()
        {
            return this.m_NodeListsDataHandler;
        }

        /// <summary>
        /// Goes through ToString, so the name is the fixed text followed by the configuration core
        /// object id.
        /// </summary>
        string IClientConfigurationDataHandler.GetConfigurationName()
        {
            return this.ToString();
        }

        string IClientConfigurationDataHandler.GetConfigurationCoreObjectId()
        {
            return this.m_ConfigurationObjectAdapter.ConfigurationCoreObjectId;
        }

        /// <summary>
        /// Getter for Declaration
        /// </summary>
        IClientPropertiesDataHandler IClientConfigurationDataHandler.GetClientInterfaceProperties()
        {
            // Uses the lazy property, so a handler dropped by a cache update is fetched again
            // before it is returned.
            return this.ClientPropertiesDataHandler;
        }

        /// <summary>
        /// Backup function for the Client Settings in the declaration UI
        /// </summary>
        void IClientConfigurationDataHandler.BackupClientInterfaceProperties(Stream saveTo)
        {
            // Backup and restore work on the configuration object adapter directly, not on the
            // cached properties handler.
            this.m_ConfigurationObjectAdapter.BackupClientInterfaceProperties(saveTo);
        }

        /// <summary>
        /// Restores Client Settings in the declaration UI
        /// </summary>
        void IClientConfigurationDataHandler.RestoreClientInterfaceProperties(Stream restoreFrom)
        {
            this.m_ConfigurationObjectAdapter.RestoreClientInterfaceProperties(restoreFrom);
        }

        /// <summary>
        /// Public twin of the explicit interface member above. Both read the adapter's id, and the
        /// constructor and ValidateServerAddress call this one.
        /// </summary>
        public string GetConfigurationCoreObjectId()
        {
            return this.m_ConfigurationObjectAdapter.ConfigurationCoreObjectId;
        }


        /// <summary>
        /// Retrieves a stream directly from the storage service and the CoreObject
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        public Stream GetNodesStream(IInterfaceListHandler handler)
        {
            // Forwards to the configuration object adapter with the given list handler and returns
            // its stream unchanged.
            return this.m_ConfigurationObjectAdapter.GetNodesStream(handler);
        }

        /// <summary>
        /// Retrieves the node table data from the cace object
        /// </summary>
        /// <param name="handler"></param>
        /// <returns></returns>
        public bool GetNodes(IInterfaceListHandler handler)
        {
            // The bool result is whatever the configuration object adapter reports for this list
            // handler.
            return this.m_ConfigurationObjectAdapter.GetNodes(handler);
        }

        public void SetNodes(IInterfaceListHandler handler, IDataNode dataNode = null, string oldName = null)
        {
            // The optional data node and old name are passed on as given, and are null when the
            // caller omits them.
            this.m_ConfigurationObjectAdapter.SetNodes(handler, dataNode, oldName);
        }

        public Stream GetXmlClientInterface()
        {
            // XML export and import of the client interface are forwarded to the adapter
            // unchanged.
            return this.m_ConfigurationObjectAdapter.GetXmlClientInterface();
        }

        public void SetXmlClientInterface(Stream stream)
        {
            this.m_ConfigurationObjectAdapter.SetXmlClientInterface(stream);
        }

        /// <param name="handler"></param>
        public void DeleteNodes(IInterfaceListHandler handler)
        {
            // Deletion of the nodes belonging to the list handler is left entirely to the
            // configuration object adapter.
            this.m_ConfigurationObjectAdapter.DeleteNodes(handler);
        }

        public override string ToString()
        {
            // Example: for core object id "42" this returns "any handler for Id 42".
            return  "any handler for Id " + this.m_ConfigurationObjectAdapter.ConfigurationCoreObjectId;
        }

        /// <summary>
        /// Used to distinguish for notifications.
        /// </summary>
        public object GetService(Type serviceType)
        {
            // Callers asking for IChangeable get the notifier and can watch the core object
            // through it. Callers asking for the data handler interface get this instance, and any
            // other service type gets null.
            if (serviceType == typeof(IChangeable))
            {
                return this.m_Notifier;
            }
            if (serviceType == typeof(IClientConfigurationDataHandler))
            {
                return this;
            }
            return null;
        }

        private IClientPropertiesDataHandler ClientPropertiesDataHandler
        {
            // The first read, and the first read after InvalidatePropertyDataHandler, asks the
            // adapter for a connection parameter handler and caches it. If the adapter returns
            // null, nothing is cached and every read asks again.
            get { return this.m_ClientPropertiesDataHandler ?? (this.m_ClientPropertiesDataHandler = this.m_ConfigurationObjectAdapter.GetConnectionParameterDataHandler()); }
        }
        #endregion

        /// <summary>
        /// This function is called "on demand" by the DCP in the DCN UI the function creates the container and the subsequent PropertyAdapters
        /// </summary>
        IPropertyContainer IClientConfigurationDataHandler.GetClientPropertiesPropertyContainer(ICommandHelper commandHelper)
        {
          
            // Each call replaces the previous container with a new one, so ValidateSecurityPolicy
            // reads adapters from the latest container.
            this.m_PropertyContainer = new PropertyContainer();
           
            // Without a properties handler, the new container is returned empty. Otherwise every
            // adapter below receives its tag, getter, setter, command helper, resource type,
            // optional converter, a false flag, optional validator and the shared notifier.
            if (this.ClientPropertiesDataHandler != null)
            {

                #region CommandBasedPropertyAdapter definitions
                //These are the first order adapter types
                var serverAddressAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_ServerIpAddress",
                                 this.GetServerAdressHandler,
                                 this.SetServerAddressHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateServerAddress,
                                 this.m_Notifier);

                // The connection name is validated by the service on its own, with no link to any
                // other field.
                var connectionNameAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_ConnectionName",
                                 this.GetConnectionNameHandler,
                                 this.SetConnectionNameHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateConnectionName,
                                 this.m_Notifier);

                // Monitor time and communication timeout appear in the UI as whole seconds in
                // string form. Their setters multiply by 1000 and their getters divide by 1000.
                var monitorTimeAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_MonitorTime",
                                 this.GetMonitorTimeHandler,
                                 this.SetMonitorTimeHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateMonitorTime,
                                 this.m_Notifier);

                var connectionTimoutAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_CommTimeout",
                                 this.GetCommTimeoutHandler,
                                 this.SetCommTimeoutHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateConnectionTimeout,
                                 this.m_Notifier);

                // The address, port and path validators all end in ValidateServerUri, so every
                // edit is also checked against the length of the combined URI.
                var serverPortAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_ServerPort",
                                 this.GetServerPortHandler,
                                 this.SetServerPortHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateServerPort,
                                 this.m_Notifier);

                var serverPathAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_ServerPath",
                                 this.GetServerPathHandler,
                                 this.SetServerPathHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateServerPath,
                                 this.m_Notifier);

                // No validator is given and the setter ignores its input, so this adapter only
                // shows the stored ServerUri.
                var serverUriAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_ServerUri",
                                 this.GetServerUriHandler,
                                 this.SetServerUriHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, null,
                                 this.m_Notifier);

                // Display texts for the three message modes, keyed by enum value. They are wrapped
                // in a converter so the grid shows text instead of enum names.
                var securityMsgModeTexts = new PEDictionary<UASecurityMsgMode, MultiLanguageString>
                {
                    {UASecurityMsgMode.UASMM_None,        new MultiLanguageString("UASecurityMode_None",         typeof(Resources.BusinessLogic))},
                    {UASecurityMsgMode.UASMM_Sign,        new MultiLanguageString("UASecurityMode_Sign",         typeof(Resources.BusinessLogic))},
                    {UASecurityMsgMode.UASMM_SignEncrypt, new MultiLanguageString("UASecurityMode_SignEncrypt",  typeof(Resources.BusinessLogic))}
                };
                var securityMsgConverter = new EnumTypeConverter<UASecurityMsgMode>(securityMsgModeTexts);

                // Edits to the message mode go through SetSecurityMsgModeHandler, which may also
                // change the stored policy.
                var securityMsgModeAdapter = new CommandBasedPropertyAdapter<UASecurityMsgMode>
                                 ("tag_SecurityMsgMode",
                                 this.GetSecurityMsgModeHandler,
                                 this.SetSecurityMsgModeHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 securityMsgConverter, false, this.ValidateSecurityMsgMode,
                                 this.m_Notifier); 


                // Display texts for the four security policies, in the same form as the
                // message-mode texts.
                var securityPolicyTexts = new PEDictionary<UASecurityPolicy, MultiLanguageString>
                {
                    {UASecurityPolicy.UASP_None,            new MultiLanguageString("UASecurityPolicy_None", typeof(Resources.BusinessLogic))},
                    {UASecurityPolicy.UASP_Basic128Rsa15,   new MultiLanguageString("UASecurityPolicy_Basic128Rsa15", typeof(Resources.BusinessLogic))},
                    {UASecurityPolicy.UASP_Basic256,        new MultiLanguageString("UASecurityPolicy_Basic256", typeof(Resources.BusinessLogic))},
                    {UASecurityPolicy.UASP_Basic256Sha256,  new MultiLanguageString("UASecurityPolicy_Basic256Sha256", typeof(Resources.BusinessLogic))}
                };
                var securityPolicyConverter = new EnumTypeConverter<UASecurityPolicy>(securityPolicyTexts);

                // Its validator checks the chosen policy against the current value of the
                // message-mode adapter in the same container.
                var securityPolicyAdapter = new CommandBasedPropertyAdapter<UASecurityPolicy>
                                 ("tag_SecurityPolicy",
                                 this.GetSecurityPolicyHandler,
                                 this.SetSecurityPolicyHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 securityPolicyConverter, false, this.ValidateSecurityPolicy,
                                 this.m_Notifier);


                // Display texts for the three user identity token types.
                var securityTokenTypeTexts = new PEDictionary<UAUserIdentyTokenType, MultiLanguageString>
                {
                    {UAUserIdentyTokenType.UAUITT_Anonymous,  new MultiLanguageString("UAUITT_Anonymous",  typeof(Resources.BusinessLogic))},
                    {UAUserIdentyTokenType.UAUITT_Username,   new MultiLanguageString("UAUITT_Username",   typeof(Resources.BusinessLogic))},
                    {UAUserIdentyTokenType.UAUITT_WELRATORUser,new MultiLanguageString("UAUITT_WELRATORUser",typeof(Resources.BusinessLogic))}
                };
                var securityTokenConverter = new EnumTypeConverter<UAUserIdentyTokenType>(securityTokenTypeTexts);

                // No validator is given. The setter itself clears credentials and may mark the
                // EVVAZA object dirty.
                var securityTokenTypeAdapter = new CommandBasedPropertyAdapter<UAUserIdentyTokenType>
                                 ("tag_UserIdentityTokenType",
                                 this.GetSecurityTokenTypeHandler,
                                 this.SetSecurityTokenTypeHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 securityTokenConverter, false, null,
                                 this.m_Notifier);

     

                // This tag has no tag_ prefix, unlike the others. SetCertificateIdHandler converts
                // through adapter.TypeConverter and stores nothing when that converter is null.
                var knownCertificatesAdapter = new CommandBasedPropertyAdapter<string>
                                 ("OpcUaServerCertificate",
                                 this.GetCertificateIdHandler,
                                 this.SetCertificateIdHandler,
                                 commandHelper, typeof (Resources.BusinessLogic),
                                 new CerticateIdTypeConverter(), false, null,
                                 this.m_Notifier);

                // The checkbox value is the negation of the stored CheckServerCertificate flag, in
                // both the getter and the setter.
                var checkServerCertificateAdapter = new CommandBasedPropertyAdapter<bool>
                                 ("tag_CheckServerCertificate",
                                 this.GetCheckServerCertificateHandler,
                                 this.SetCheckServerCertificateHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, null,
                                 this.m_Notifier);

                
                // Whether a user name is valid depends on the identity token type currently
                // stored.
                var userNameAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_UserName",
                                 this.GetUsernameHandler,
                                 this.SetUsernameHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateUserName,
                                 this.m_Notifier);

                // The password is stored exactly as entered, with no validator.
                var passwardAdapter = new CommandBasedPropertyAdapter<string>
                                 ("tag_Password",
                                 this.GetPasswordHandler,
                                 this.SetPasswordHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, null,
                                 this.m_Notifier);

                // Five locale id adapters share one getter, setter and validator. The handlers
                // tell them apart by the digit after tag_LocaleId_, so suffixes 0 to 4 must match
                // the indexes of the five-slot LocaleIds array.
                var localeIdAdapter0 = new CommandBasedPropertyAdapter<string>
                                 ("tag_LocaleId_0",
                                 this.GetLocaleIdHandler,
                                 this.SetLocaleIdHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateLocaleId,
                                 this.m_Notifier);

                var localeIdAdapter1 = new CommandBasedPropertyAdapter<string>
                                 ("tag_LocaleId_1",
                                 this.GetLocaleIdHandler,
                                 this.SetLocaleIdHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateLocaleId,
                                 this.m_Notifier);

                var localeIdAdapter2 = new CommandBasedPropertyAdapter<string>
                                 ("tag_LocaleId_2",
                                 this.GetLocaleIdHandler,
                                 this.SetLocaleIdHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateLocaleId,
                                 this.m_Notifier);

                var localeIdAdapter3 = new CommandBasedPropertyAdapter<string>
                                 ("tag_LocaleId_3",
                                 this.GetLocaleIdHandler,
                                 this.SetLocaleIdHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateLocaleId,
                                 this.m_Notifier);
                var localeIdAdapter4 = new CommandBasedPropertyAdapter<string>
                                 ("tag_LocaleId_4",
                                 this.GetLocaleIdHandler,
                                 this.SetLocaleIdHandler,
                                 commandHelper, typeof(Resources.BusinessLogic),
                                 null, false, this.ValidateLocaleId,
                                 this.m_Notifier); 
                #endregion


                #region add Adapters to Container

                // All nineteen adapters are added, in this order, only when a properties handler
                // exists.
                this.m_PropertyContainer.AddPropertyAdapter(serverAddressAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(connectionNameAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(monitorTimeAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(connectionTimoutAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(serverPortAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(serverPathAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(serverUriAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(securityMsgModeAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(securityPolicyAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(securityTokenTypeAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(knownCertificatesAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(checkServerCertificateAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(userNameAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(passwardAdapter);
                this.m_PropertyContainer.AddPropertyAdapter(localeIdAdapter0);
                this.m_PropertyContainer.AddPropertyAdapter(localeIdAdapter1);
                this.m_PropertyContainer.AddPropertyAdapter(localeIdAdapter2);
                this.m_PropertyContainer.AddPropertyAdapter(localeIdAdapter3);
                this.m_PropertyContainer.AddPropertyAdapter(localeIdAdapter4); 
                #endregion


            }
            // A new container is returned on every call, either filled or empty.
            return this.m_PropertyContainer;
        }

      

        #region adapter callbacks & helper methods

        #region Validation

        /// <summary>
        /// Every validator keeps the same contract. On failure it sets errorInfo to Error with a
        /// resource message and returns false; on success it sets Ok with empty text and returns
        /// true. A non-string value becomes null through the as cast, and that null goes to the
        /// service. The third parameter is not used.
        /// </summary>
        private bool ValidateConnectionName([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; //connection name - decoupled from extended short name
            if (!this.m_ValidationService.ValidateConnectionName(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Connection_Name;
                return false;
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// The token type comes from the stored handler, not from any value still pending in the
        /// token adapter, so the check uses the type last saved.
        /// </summary>
        private bool ValidateUserName([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; //user name for identity token
            if (!this.m_ValidationService.ValidateUserName(value, this.ClientPropertiesDataHandler.UserIdentityTokenType))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Select_User_Name;
                return false;
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// The monitor time is checked as entered in seconds, before its setter scales it to
        /// milliseconds.
        /// </summary>
        private bool ValidateMonitorTime([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; //value of monittor timeouts for the persistent subscribtion
            if (!this.m_ValidationService.ValidateMonitorTime(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Monitor_Timeout;
                return false;
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// Like the monitor time, the timeout is validated as seconds text, before the setter
        /// multiplies it by 1000.
        /// </summary>
        private bool ValidateConnectionTimeout([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; //connection timeout of the session
            if (!this.m_ValidationService.ValidateConnectionTimeout(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Connection_Timeout;
                return false;
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// Maps the service's outcomes. An unreachable address sets a Warning but returns true, so
        /// the value is accepted and the URI length check is skipped. NoError goes on to the URI
        /// length check. Any outcome not listed returns false and leaves errorInfo untouched.
        /// </summary>
        private bool ValidateServerAddress([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string;  // ip address server
            var errorTypePropertyValue = this.m_ValidationService.ValidateServerAddress(value, this.GetConfigurationCoreObjectId());

            switch (errorTypePropertyValue)
            {
                case ErrorTypeIPAddressValidation.InvalidAddress:
                    errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Ip_Address;
                    errorInfo.ErrorState = ErrorState.Error;
                    return false;

                case ErrorTypeIPAddressValidation.UnreachableServerAddress:
                    errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Unreachable_Ip_Address;
                    errorInfo.ErrorState = ErrorState.Warning;
                    return true;

                case ErrorTypeIPAddressValidation.AddressExceedsMaxLength:
                    errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Address_Exceeds_Max_Length;
                    errorInfo.ErrorState = ErrorState.Error;
                    return false;

                case ErrorTypeIPAddressValidation.NoError:
                    return this.ValidateServerUri(propertyValue, errorInfo, validationState, ServerUriComponent.Address);

                default:
                    return false;
            }
        }

        /// <summary>
        /// A port that passes the service check must still fit into the combined URI.
        /// </summary>
        private bool ValidateServerPort([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string;  // server port
            if (!this.m_ValidationService.ValidateServerPort(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Server_Port;
                return false;
            }
            return this.ValidateServerUri(propertyValue, errorInfo, validationState, ServerUriComponent.Port);
        }

        /// <summary>
        /// The path is checked in three stages: the service syntax check, then a length limit of
        /// 128 after a leading slash is added, then the total URI length. Example: "ua" becomes
        /// "/ua", which is 3 characters, and null becomes "/".
        /// </summary>
        private bool ValidateServerPath([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; // server path
            if (!this.m_ValidationService.ValidateServerPath(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Invalid_Server_Path;
                return false;
            }
            if (value == null || !value.StartsWith("/"))
            {
                value = "/" + value;
            }
            if (value.Length > 128)
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Server_Path_Too_Long;
                return false;
            }
            return this.ValidateServerUri(propertyValue, errorInfo, validationState, ServerUriComponent.Path);
        }

        private bool ValidateServerUri([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState, ServerUriComponent component)
        {
            var value = propertyValue as string; // properties

            var serverUri = "";
            var address = this.ClientPropertiesDataHandler.DNSServerAddress;
            var port = this.ClientPropertiesDataHandler.ServerPort;
            var path = this.ClientPropertiesDataHandler.ServerPath;

            // The path is appended directly after the port, so a stored path is expected to begin
            // with a slash, as SetServerPathHandler ensures for non-empty values.
            switch (component)
            {
                case ServerUriComponent.Address:
                    serverUri = string.Format("opc.tcp://{0}:{1}{2}", value, port, path);
                    break;
                case ServerUriComponent.Port:
                    serverUri = "opc.tcp://" + address + ":" + value + path;
                    break;
                case ServerUriComponent.Path:
                    serverUri = string.Format("opc.tcp://{0}:{1}{2}", address, port, value);
                    break;
                default:
                    break;
            }

            if (serverUri.Length > 254)
            {
                errorInfo.ErrorState = ErrorState.Error;
                // The message receives the actual URI length as its format argument.
                errorInfo.ErrorDescription = string.Format(Resources.BusinessLogic.Msg_Server_Uri_Length_Exceeded, serverUri.Length);
                return false;
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// Locale ids are optional, and the service decides whether the given text, possibly empty,
        /// has the right syntax.
        /// </summary>
        private bool ValidateLocaleId([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var value = propertyValue as string; //value for locale IDs, optional
            if (!m_ValidationService.ValidateLocaleId(value))
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_LocaleId_Incorrect_Syntax;
                return false;                
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }

        /// <summary>
        /// Always accepts. The rule that pairs mode and policy is kept by ValidateSecurityPolicy
        /// and by the message-mode setter.
        /// </summary>
        private bool ValidateSecurityMsgMode([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }
        /// <summary>
        /// Mode None must go with policy None, and any other mode with a policy other than None.
        /// The mode is read from the mode adapter in m_PropertyContainer; if that adapter is
        /// missing, the method returns false without setting errorInfo. Example: Sign with None
        /// fails, and None with Basic256 fails.
        /// </summary>
        private bool ValidateSecurityPolicy([NotNull]object propertyValue, [NotNull]IErrorInfo errorInfo, [NotNull]IPropertyAdapter validationState)
        {
            var securityMsgAdapter = m_PropertyContainer["tag_SecurityMsgMode"] as CommandBasedPropertyAdapter<UASecurityMsgMode>;
            if (null == securityMsgAdapter)
            {
                return false;
            }
            // The casts expect the mode adapter's PropertyValue to be a UASecurityMsgMode and the
            // incoming value to be a UASecurityPolicy.
            var propertyValueSecurityMode = (UASecurityMsgMode) securityMsgAdapter.PropertyValue;
            var propertyValueSecurityPolicy = (UASecurityPolicy) propertyValue;
            if (propertyValueSecurityMode != UASecurityMsgMode.UASMM_None) 
            {
                if (propertyValueSecurityPolicy == UASecurityPolicy.UASP_None)
                {
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Security_Policy_Incorrect_MsgMode;
                    return false;
                }
            }
            else
            {
                if (propertyValueSecurityPolicy != UASecurityPolicy.UASP_None)
                {
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = Resources.BusinessLogic.Msg_Security_Policy_Incorrect_MsgMode;
                    return false;                
                }
            }
            errorInfo.ErrorState = ErrorState.Ok;
            errorInfo.ErrorDescription = String.Empty;
            return true;
        }       
        #endregion


        #region Getter/Setter

        private void SetServerUriHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            //server uri is derived (and read-only) in the UI
        }

        /// <summary>
        /// The URI is read from the handler's ServerUri, not built from address, port and path
        /// here.
        /// </summary>
        private string GetServerUriHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.ServerUri;
        }

        /// <summary>
        /// Every setter follows the same order: change the cached handler, then hand the whole
        /// handler to SetClientInterfaceProperties. Text that does not parse leaves port at 0,
        /// because the TryParse result is not checked.
        /// </summary>
        private void SetServerPortHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            int port;
            int.TryParse(propertyValue, out port);

            this.ClientPropertiesDataHandler.ServerPort = port;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        /// <summary>
        /// Returns the stored path as is, with any leading slash that the setter added.
        /// </summary>
        private string GetServerPathHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.ServerPath;
        }

        /// <summary>
        /// A slash is added only to non-empty values; null and empty strings are stored as given.
        /// Example: "ua" is stored as "/ua".
        /// </summary>
        private void SetServerPathHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            if (!String.IsNullOrEmpty(propertyValue) && !propertyValue.StartsWith("/"))
            {
                propertyValue = "/" + propertyValue;
            }
            this.ClientPropertiesDataHandler.ServerPath = propertyValue;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private string GetServerPortHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            // The int port is turned into text for the string adapter, so a stored 0 shows as "0".
            return this.ClientPropertiesDataHandler.ServerPort.ToString();
        }

        /// <summary>
        /// Seconds from the UI are stored as milliseconds: "30" becomes 30000, and text that does
        /// not parse becomes 0.
        /// </summary>
        private void SetCommTimeoutHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            int commTimeout;
            int.TryParse(propertyValue, out commTimeout);

            this.ClientPropertiesDataHandler.ConnectionTimeout = commTimeout * 1000;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler); 
        }

        private string GetCommTimeoutHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            // Integer division drops the remainder, so a stored 2500 shows as "2".
            return (this.ClientPropertiesDataHandler.ConnectionTimeout/1000).ToString();
        }

        private void SetMonitorTimeHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            int monitorTimeout;
            int.TryParse(propertyValue, out monitorTimeout);

            // Same scaling as the communication timeout: "10" is stored as 10000.
            this.ClientPropertiesDataHandler.MonitorTime = monitorTimeout * 1000;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private string GetMonitorTimeHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            // Truncates in the same way, so a stored 1500 shows as "1".
            return (this.ClientPropertiesDataHandler.MonitorTime/1000).ToString();
        }

        private void SetConnectionNameHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            // The name is stored as given; ValidateConnectionName has already judged it.
            this.ClientPropertiesDataHandler.ConnectionName = propertyValue;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private string GetConnectionNameHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.ConnectionName;
        }

        private void SetSecurityTokenTypeHandler([NotNull]ICommandBasedPropertyAdapter<UAUserIdentyTokenType> adapter, UAUserIdentyTokenType propertyValue)
        {
            // The old value has to be read before the assignment, so the WELRATORUser switch test
            // below can compare the two.
            var originalValue = this.ClientPropertiesDataHandler.UserIdentityTokenType;
            this.ClientPropertiesDataHandler.UserIdentityTokenType = propertyValue;
            // Anonymous login carries no credentials, so both user name and password are blanked.
            // Username and WELRATORUser keep what was entered, except for the password reset
            // below.
            if (propertyValue == UAUserIdentyTokenType.UAUITT_Anonymous)
            {
                this.ClientPropertiesDataHandler.UserName = string.Empty;
                this.ClientPropertiesDataHandler.Password = string.Empty;
            }

            // Switching into or out of the WELRATORUser token type clears the password and marks
            // the EVVAZA configuration object dirty. A password kept from the other login scheme
            // would not match the new one.
            if (((propertyValue == UAUserIdentyTokenType.UAUITT_WELRATORUser) && (originalValue != UAUserIdentyTokenType.UAUITT_WELRATORUser)) ||
                ((propertyValue != UAUserIdentyTokenType.UAUITT_WELRATORUser) && (originalValue == UAUserIdentyTokenType.UAUITT_WELRATORUser)))
            {
                // Example: switching from WELRATORUser to Anonymous runs both branches, so name
                // and password are cleared and the object is marked dirty. Switching from Username
                // to Anonymous only clears them. If the factory returns no BusinessLogicFactory,
                // the dirty call is skipped.
                this.ClientPropertiesDataHandler.Password = string.Empty;

                //Invalidate ConfigObject

                (this.m_ServiceFactory.GetService<IBusinessLogicObjectFactory>() as BusinessLogicFactory)?.SetEVVAZADirty(this.m_ConfigurationObjectAdapter.ConfigurationCoreObjectId);
            }

            // A single save after all credential changes stores the new type together with any
            // cleared fields.
            this.m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private UAUserIdentyTokenType GetSecurityTokenTypeHandler([NotNull]ICommandBasedPropertyAdapter<UAUserIdentyTokenType> adapter)
        {
            return this.ClientPropertiesDataHandler.UserIdentityTokenType;
        }

        private void SetSecurityPolicyHandler([NotNull]ICommandBasedPropertyAdapter<UASecurityPolicy> adapter, UASecurityPolicy propertyValue)
        {
            // Stores the policy without touching the mode; ValidateSecurityPolicy checks the
            // pairing before this setter runs.
            this.ClientPropertiesDataHandler.SecurityPolicy = propertyValue;
            this.m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private UASecurityPolicy GetSecurityPolicyHandler([NotNull]ICommandBasedPropertyAdapter<UASecurityPolicy> adapter)
        {
            return this.ClientPropertiesDataHandler.SecurityPolicy;
        }

        /// <summary>
        /// Keeps the pairing that ValidateSecurityPolicy checks. None forces policy None, and any
        /// other mode paired with policy None gets Basic128Rsa15. A policy other than None that is
        /// already set is kept. Example: going from None to Sign turns policy None into
        /// Basic128Rsa15.
        /// </summary>
        private void SetSecurityMsgModeHandler([NotNull]ICommandBasedPropertyAdapter<UASecurityMsgMode> adapter, UASecurityMsgMode propertyValue)
        {
            this.ClientPropertiesDataHandler.SecurityMsgMode = propertyValue;

            if (propertyValue == UASecurityMsgMode.UASMM_None)
            {
                this.ClientPropertiesDataHandler.SecurityPolicy = UASecurityPolicy.UASP_None;
            }
            else if (this.ClientPropertiesDataHandler.SecurityPolicy == UASecurityPolicy.UASP_None)
            {
                this.ClientPropertiesDataHandler.SecurityPolicy = UASecurityPolicy.UASP_Basic128Rsa15;
            }

            this.m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private UASecurityMsgMode GetSecurityMsgModeHandler([NotNull]ICommandBasedPropertyAdapter<UASecurityMsgMode> adapter)
        {
            return this.ClientPropertiesDataHandler.SecurityMsgMode;
        }

        private void SetServerAddressHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            // Only the address is stored. The URI shown by the server URI adapter comes from the
            // handler's ServerUri.
            this.ClientPropertiesDataHandler.DNSServerAddress = propertyValue;
      
            this.m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private string GetServerAdressHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.DNSServerAddress;
        }

        /// <summary>
        /// Converts the displayed certificate text to a long through the adapter's converter and
        /// then parses its string form; if that parse fails, 0 is stored. Without a converter,
        /// nothing is stored or saved.
        /// </summary>
        private void SetCertificateIdHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            var converter = adapter.TypeConverter;
            if (converter != null)
            {
                long certificateId;
                long.TryParse(converter.ConvertTo(propertyValue, typeof(long)).ToString(), out certificateId);

                this.ClientPropertiesDataHandler.CertificateId = certificateId;
                m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
            }
        }

        private string GetCertificateIdHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            // The numeric id is returned as text; the adapter's certificate converter handles how
            // it is shown.
            return this.ClientPropertiesDataHandler.CertificateId.ToString();
        }

        private void SetCheckServerCertificateHandler([NotNull]ICommandBasedPropertyAdapter<bool> adapter, bool propertyValue)
        {
            // The value is stored inverted: ticking the box (true) stores CheckServerCertificate =
            // false, and the getter negates it back, so the two stay consistent.
            this.ClientPropertiesDataHandler.CheckServerCertificate = !propertyValue;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private bool GetCheckServerCertificateHandler([NotNull]ICommandBasedPropertyAdapter<bool> adapter)
        {
            return !(this.ClientPropertiesDataHandler.CheckServerCertificate);
        }

        private void SetUsernameHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            this.ClientPropertiesDataHandler.UserName = propertyValue;

            // With WELRATORUser login, the user name affects the EVVAZA configuration object, so it
            // is marked dirty as well as stored.
            if (this.ClientPropertiesDataHandler.UserIdentityTokenType == UAUserIdentyTokenType.UAUITT_WELRATORUser)
            {
                //Invalidate ConfigObject
                (this.m_ServiceFactory.GetService<IBusinessLogicObjectFactory>() as BusinessLogicFactory)?.SetEVVAZADirty(this.m_ConfigurationObjectAdapter.ConfigurationCoreObjectId);
            }
            // The save happens after any dirty marking, in the same order as in the token type
            // setter.
            this.m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);        
        }

        private string GetUsernameHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.UserName;
        }

        private void SetPasswordHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            // The password is stored as entered; only a token type change clears it.
            this.ClientPropertiesDataHandler.Password = propertyValue;
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);
        }

        private string GetPasswordHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            return this.ClientPropertiesDataHandler.Password;
        }

        /// <summary>
        /// Example: tag_LocaleId_3 leaves "3", which parses to index 3. A missing array is created
        /// with five slots, one per locale adapter, and the value is trimmed before it is stored.
        /// </summary>
        private void SetLocaleIdHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter, string propertyValue)
        {
            int localeIdIndex;
            int.TryParse(adapter.PropertyName.Replace("tag_LocaleId_", String.Empty), out localeIdIndex);
            if (this.ClientPropertiesDataHandler.LocaleIds == null)
            {
                this.ClientPropertiesDataHandler.LocaleIds = new string[5];
            }
            this.ClientPropertiesDataHandler.LocaleIds[localeIdIndex] = propertyValue.Trim();
            m_ConfigurationObjectAdapter.SetClientInterfaceProperties(this.ClientPropertiesDataHandler);  
        }

        /// <summary>
        /// Returns empty text when the array is missing and when the slot is null, so the adapter
        /// always gets a string.
        /// </summary>
        private string GetLocaleIdHandler([NotNull]ICommandBasedPropertyAdapter<string> adapter)
        {
            int localeIdIndex;
            int.TryParse(adapter.PropertyName.Replace("tag_LocaleId_", String.Empty), out localeIdIndex);
            if (this.ClientPropertiesDataHandler.LocaleIds == null)
            {
                return string.Empty;
            }
            return this.ClientPropertiesDataHandler.LocaleIds[localeIdIndex] ?? String.Empty;
        }
        #endregion

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Only the notifier is released, and only when disposing is true. The flag is set either
        /// way, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_DisposedValue)
            {
                if (disposing)
                {
                    if (null != this.m_Notifier)
                    { 
                        this.m_Notifier.OnUpdateCoreObjectCache -= this.UpdateCoreObjectCache;
                        this.m_Notifier.Dispose();
                        this.m_Notifier = null;
                    }
                }

                this.m_DisposedValue = true;
            }
        }

        /// <summary>
        /// Always disposes with disposing set to true; this class declares no finalizer.
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            this.Dispose(true);
        }
        #endregion
    }
}
