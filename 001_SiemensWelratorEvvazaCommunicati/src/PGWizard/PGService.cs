using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
    /// <summary>
    /// Provides all required functionalities for the PG wizard.
    /// </summary>
    public class PGService
        : IPGService
    {
        #region private state

        bool m_Disposed;
        private readonly ICoreObject m_Connector;
        private readonly IWorkingContext m_WorkingContext;
        IEvvazaBasicsFacade m_EvvazaBasicsFacade;

        IImageProvider m_ImageProvider;

        // managed dlc 
        WizardResourceManager m_ResourceManager;
        WizardNavigation m_Navigation;
        WizardSettingsService m_SettingService;
        WizardOnlineHelper m_OnlineHelper;

        /// <summary> Stores for every child page the validation state </summary>
        private readonly Dictionary<string, bool> m_ValidationStates;

        /// <summary> Provides the functionality to provide icons for the wizard </summary>
        private readonly IconService m_IconService;

        #endregion private state

        /// <summary>
        /// Property adapter for the endpoint name on the local side 
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_EndPointNameLocal
        {
            get
            {
                // Each adapter is looked up once by key and then cached. If BasePropertyContainer
                // is replaced later, cached adapters still refer to the old container's entries. A
                // missing key or an entry of another type yields null, and the lookup is repeated
                // on the next access.
                if( m_Adapter_EndPointNameLocal == null )
                {
                    // This requires BasePropertyContainer to be set first. A missing key throws
                    // KeyNotFoundException from the dictionary indexer.
                    m_Adapter_EndPointNameLocal = BasePropertyContainer["TechFunc.EndPointNameLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_EndPointNameLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_EndPointNameLocal;

        /// <summary>
        /// Property adapter for the endpoint name on the partner side 
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_EndPointNamePartner
        {
            get
            {
                if (m_Adapter_EndPointNamePartner == null)
                {
                    m_Adapter_EndPointNamePartner = BasePropertyContainer["TechFunc.EndPointNamePartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_EndPointNamePartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_EndPointNamePartner;

        /// <summary>
        /// Property adapter for the endpoint image on the local side 
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_EndPointImageLocal
        {
            get
            {
                if (m_Adapter_EndPointImageLocal == null)
                {
                    m_Adapter_EndPointImageLocal = BasePropertyContainer["TechFunc.EndPointImageLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_EndPointImageLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_EndPointImageLocal;

        /// <summary>
        /// Property adapter for the endpoint image on the partner side 
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_EndPointImagePartner
        {
            get
            {
                if (m_Adapter_EndPointImagePartner == null)
                {
                    m_Adapter_EndPointImagePartner = BasePropertyContainer["TechFunc.EndPointImagePartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_EndPointImagePartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_EndPointImagePartner;

        /// <summary>
        /// Property adapter for the connection line image
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnLineImage
        {
            get
            {
                if (m_Adapter_ConnLineImage == null)
                {
                    m_Adapter_ConnLineImage = BasePropertyContainer["TechFunc.ConnLineImage"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnLineImage;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnLineImage;

        /// <summary>
        /// Property adapter for the interface list name on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_InterfaceListLocal
        {
            get
            {
                if (m_Adapter_InterfaceListLocal == null)
                {
                    m_Adapter_InterfaceListLocal = BasePropertyContainer["TechFunc.InterfaceListLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_InterfaceListLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_InterfaceListLocal;

        /// <summary>
        /// Property adapter for the interface list name on the partner side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_InterfaceListPartner
        {
            get
            {
                if (m_Adapter_InterfaceListPartner == null)
                {
                    m_Adapter_InterfaceListPartner = BasePropertyContainer["TechFunc.InterfaceListPartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_InterfaceListPartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_InterfaceListPartner;

        /// <summary>
        /// Property adapter for the connection subnet on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetLocal
        {
            get
            {
                if (m_Adapter_ConnSubnetLocal == null)
                {
                    m_Adapter_ConnSubnetLocal = BasePropertyContainer["TechFunc.ConnSubnetLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetLocal;

        /// <summary>
        /// Property adapter for the connection subnet image on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetImageLocal
        {
            get
            {
                if (m_Adapter_ConnSubnetImageLocal == null)
                {
                    m_Adapter_ConnSubnetImageLocal = BasePropertyContainer["TechFunc.ConnSubnetImageLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetImageLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetImageLocal;

        /// <summary>
        /// Property adapter for the connection subnet on the partner side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetPartner
        {
            get
            {
                if (m_Adapter_ConnSubnetPartner == null)
                {
                    m_Adapter_ConnSubnetPartner = BasePropertyContainer["TechFunc.ConnSubnetPartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetPartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetPartner;

        /// <summary>
        /// Property adapter for the connection subnet image on the partner side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetImagePartner
        {
            get
            {
                if (m_Adapter_ConnSubnetImagePartner == null)
                {
                    m_Adapter_ConnSubnetImagePartner = BasePropertyContainer["TechFunc.ConnSubnetImagePartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetImagePartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetImagePartner;

        /// <summary>
        /// Property adapter for the connection subnet name on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetNameLocal
        {
            get
            {
                if (m_Adapter_ConnSubnetNameLocal == null)
                {
                    m_Adapter_ConnSubnetNameLocal = BasePropertyContainer["TechFunc.ConnSubnetNameLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetNameLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetNameLocal;

        /// <summary>
        /// Property adapter for the connection subnet name on the partner side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnSubnetNamePartner
        {
            get
            {
                if (m_Adapter_ConnSubnetNamePartner == null)
                {
                    m_Adapter_ConnSubnetNamePartner = BasePropertyContainer["TechFunc.ConnSubnetNamePartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnSubnetNamePartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnSubnetNamePartner;

        /// <summary>
        /// Property adapter for the connection address on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnAddressLocal
        {
            get
            {
                if (m_Adapter_ConnAddressLocal == null)
                {
                    m_Adapter_ConnAddressLocal = BasePropertyContainer["TechFunc.ConnAddressLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnAddressLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnAddressLocal;

        /// <summary>
        /// Property adapter for the connection address on the partner side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnAddressPartner
        {
            get
            {
                if (m_Adapter_ConnAddressPartner == null)
                {
                    m_Adapter_ConnAddressPartner = BasePropertyContainer["TechFunc.ConnAddressPartner"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnAddressPartner;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnAddressPartner;

        /// <summary>
        /// Property adapter for connection name on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnectionNameLocal
        {
            get
            {
                if (m_Adapter_ConnectionNameLocal == null)
                {
                    m_Adapter_ConnectionNameLocal = BasePropertyContainer["TechFunc.ConnectionNameLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnectionNameLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnectionNameLocal;

        /// <summary>
        /// Property adapter for connection id on the local side
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnectionIdLocal
        {
            get
            {
                if (m_Adapter_ConnectionIdLocal == null)
                {
                    m_Adapter_ConnectionIdLocal = BasePropertyContainer["TechFunc.ConnectionIdLocal"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnectionIdLocal;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnectionIdLocal;

        /// <summary>
        /// Property adapter for the active connection flag
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnectionActiveConnection
        {
            get
            {
                if (m_Adapter_ConnectionActiveConnection == null)
                {
                    m_Adapter_ConnectionActiveConnection = BasePropertyContainer["TechFunc.ConnectionActiveConnection"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnectionActiveConnection;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnectionActiveConnection;

        /// <summary>
        /// Property adapter for the one-way connection flag
        /// </summary>
        public IWizardPropertyAdapterBase Adapter_ConnectionOneWay
        {
            get
            {
                if (m_Adapter_ConnectionOneWay == null)
                {
                    m_Adapter_ConnectionOneWay = BasePropertyContainer["TechFunc.ConnectionOneWay"] as IWizardPropertyAdapterBase;
                }

                return m_Adapter_ConnectionOneWay;
            }
        }
        private IWizardPropertyAdapterBase m_Adapter_ConnectionOneWay;


        #region Dependency Injection Related Members

        private readonly IWorkingContext m_WizardWorkingContext;

        #endregion Dependency Injection Related Members

        public IWorkingContext WorkingContext
        {
            get
            {
                // An explicitly given context takes precedence. Otherwise the connector's own
                // context is used when it is a dlc, and null is returned when neither is
                // available.
                if (m_WorkingContext != null)
                    return m_WorkingContext;

                var dlc = m_Connector as IDlc;
                if (dlc != null)
                    return dlc.WorkingContext;

                return null;
            }
        }

        public IEvvazaBasicsFacade EvvazaBasicsFacade
        {
            get
            {
                if (m_EvvazaBasicsFacade == null)
                {
                    // The facade is loaded once through the dlc manager and cached. This needs a
                    // non-null WorkingContext.
                    m_EvvazaBasicsFacade =
                        WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
                }

                return m_EvvazaBasicsFacade;
            }
        }

        public ICoreObject LocalTarget
        {
            get { return m_Connector; }
        }

        /// <summary>
        /// Provides access to the image provider
        /// </summary>
        public IImageProvider ImageProvider
        {
            get
            {
                // The image provider is loaded on first use and cached. The direct cast throws if
                // the loaded dlc is not an IImageProvider.
                return m_ImageProvider ??
                       (m_ImageProvider =
                        (IImageProvider)WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.ImageProvider"));
            }
        }

        /// <summary>
        /// provides access to the resource manager
        /// note: resource manager does not know all feature icons, uses IconService to access those -> see IPGService.IconService
        /// </summary>
        public WizardResourceManager ResourceManager
        {
            get
            {
                // Resources are read from this assembly under the given base name, and the manager
                // is created on first access.
                return m_ResourceManager ?? 
                    (m_ResourceManager = new WizardResourceManager("Siemens.Welrator.Evvaza.Communications.Resources.Communications",
                                                                    Assembly.GetExecutingAssembly()));
            }
        }

        /// <summary>
        /// provides access to the wizard navigation
        /// </summary>
        public WizardNavigation Navigation
        {
            get
            {
                return m_Navigation ?? (m_Navigation = new WizardNavigation());
            }
        }

        /// <summary>
        /// provides access to the wizard settings
        /// </summary>
        public WizardSettingsService SettingsService
        {
            get
            {
                // The settings service is created lazily with the current context. It is also the
                // source of the connection ID range used by GetParam_ID.
                return m_SettingService ??
                       (m_SettingService = new WizardSettingsService(null, WorkingContext));
            }
        }

        /// <summary>
        /// Provides access to the base property container
        /// </summary>
        public Dictionary<string, IPropertyAdapter> BasePropertyContainer { get; set; }

        /// <summary>
        /// provides access to the connection service regarding the interface (used by PGService only)
        /// </summary>
        public IConnService ConnectionService { get; private set; }

        /// <summary>
        /// Provides access to the connection information utilities functionalities.
        /// </summary>
        public PGConnInfoUtilities ConnInfoUtilites { get; }

        /// <summary>
        /// Provides access the an IconService
        /// </summary>
        public IconService IconService
        {
            get { return m_IconService; }
        }

        /// <summary>
        /// Provides access to the wizards property level support to retrieve and store information to the wizard
        /// </summary>
        public IWizardPropertyPageSupport PropertyPageSupport
        {
            get
            {
                // Without editor support there is no page support, and this returns null. Callers
                // such as GetParam_ID dereference it without checking.
                if (this.EditorSupport == null)
                    return null;

                return this.EditorSupport.PropertyPageSupportFacade;
            }
        }

        /// <summary>
        /// Provides access to the wizard's editor support
        /// </summary>
        public EditorSupportBase EditorSupport { get; set; }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="editorSupport">editor support instance (must implement IEditorSupport) needed</param>
        /// <param name="connector">connector for core object needed</param>
        /// <param name="targetWorkingContext">the targetWorkingContext (if not given the one stored in dlc will be used)</param>
        public PGService(EditorSupportBase editorSupport,
            ICoreObject connector, IWorkingContext targetWorkingContext)
        {
            if (editorSupport == null)
                throw new ArgumentNullException("editorSupport");

            if (connector == null)
                throw new ArgumentNullException("connector");

            EditorSupport = editorSupport;
            m_Connector = connector;


            // When no context is passed and none can be resolved, construction stops here. The
            // validation states, connection info utilities, icon service and online
            // helper are then left unset.
            if( targetWorkingContext == null )
            {
                targetWorkingContext = WorkingContext;
                if( targetWorkingContext == null )
                    return;
            }

            // m_WorkingContext is readonly and still null at this point, so the resolved context
            // is always stored here.
            if( m_WorkingContext == null )
                m_WorkingContext = targetWorkingContext;

            m_Connector = connector;

            // One validation entry is kept per page property.
            m_ValidationStates = new Dictionary<string, bool>(31);
            // The utilities receive this service, so they can reach everything set up above.
            ConnInfoUtilites = new PGConnInfoUtilities(this);

            // check WorkingContext and retrieve icon service
            if (WorkingContext != null)
            {
                m_IconService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IconService;
            }

            // Check if the IconService has been retrieved
            if (m_IconService == null)
            {
                // The wizard cannot run without icons, so construction fails when the icon service
                // cannot be loaded. This includes the case where there is no working context.
                throw new NoNullAllowedException();
            }

            // save current working context for further operations
            m_WizardWorkingContext = WorkingContext;

            m_OnlineHelper = new WizardOnlineHelper(this.EditorSupport);
            // This subscription is removed again in Dispose(bool). Without that, the online
            // service would keep this instance alive and keep calling into it.
            m_OnlineHelper.OnlineService.OnlineStateChanged += OnlineService_OnlineStateChanged;
        }


        /// <summary>
        /// Updates the IconState of the specified property
        /// </summary>
        /// <param name="validationState">The validation state of the property</param>
        /// <param name="propertyAdapter">The property adapter whose validation state is updated</param>
        public void UpdateIconState(bool validationState, IPropertyAdapter propertyAdapter)
        {
            // The adapter's property name is the key for its stored validation state, so the
            // adapter must not be null.
            if (propertyAdapter == null)
                throw new ArgumentNullException("propertyAdapter");

            string adapterName = propertyAdapter.PropertyName;

            // store override the adapter validation state
            m_ValidationStates[adapterName] = validationState;

            // determine error state
            var errorState = validationState ? PropertyAdapterSummary() : ErrorState.Error;

            UpdatePropertyPageStatus(errorState);
        }

        /// <summary>
        /// set the connection service
        /// </summary>
        /// <param name="service">connection service to be used</param>
        public void SetConnectionService(IConnService service)
        {
            // No null check is made here. CreateConnection relies on this service being set
            // beforehand.
            ConnectionService = service;
        }

        /// <summary>
        /// Provides the functionality to set the parameter id value
        /// </summary>
        /// <param name="id">The id to SetParam_ID</param>
        public void SetParam_ID(int id)
        {
            // Invariant formatting keeps the stored text culture-independent. For example, 1234 is
            // written as "1234" with no group separators.
            SetParam_ID(id.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Provides the functionality to set the parameter id value
        /// </summary>
        /// <param name="id">The id to SetParam_ID</param>
        public void SetParam_ID(string id)
        {
            ushort nr;
            // The check runs against the ID currently stored on the page, not against the new id.
            // The new value is written only when the stored value is numeric or default. If the
            // stored value is not numeric (or null), the new id is dropped without notice.
            PGGetParamIdResult paramIdResult = GetParam_ID(out nr);

            if (paramIdResult == PGGetParamIdResult.NumberOutOfRange ||
                paramIdResult == PGGetParamIdResult.NumberValid ||
                paramIdResult == PGGetParamIdResult.NumberDefault)
            {
                // The string is stored exactly as given, with no parsing or range check of the new
                // value itself.
                PropertyPageSupport.SetValue("ID", id);
            }
        }

        /// <summary>
        /// Provides the functionality to get the parameter id value
        /// </summary>
        /// <param name="value">The value of the parameter id</param>
        /// <returns>The PGGetParamIdResult</returns>
        public PGGetParamIdResult GetParam_ID(out ushort value)
        {
            value = 0;

            object pvalue = PropertyPageSupport.GetValue("ID");
            if (pvalue == null)
            {
                return PGGetParamIdResult.NotNumeric;
            }

            string sValue = pvalue.ToString();
            // An empty entry and "W#16#0" (case-insensitive) both count as "use the default ID".
            // In that case value stays 0.
            if (sValue.Length == 0)
            {
                return PGGetParamIdResult.NumberDefault;
            }
            if (String.Compare(sValue, "W#16#0", CultureInfo.InvariantCulture,
                        CompareOptions.IgnoreCase) == 0)
            {
                return PGGetParamIdResult.NumberDefault;
            }
            int nValue;
            // The text is parsed as an IEC number, so prefixed notations such as "W#16#..." are
            // accepted as well as plain decimals. Anything unparsable is reported as NotNumeric.
            if (!WizardStringUtilities.IECPLNumberToInt(sValue, out nValue))
            {
                return PGGetParamIdResult.NotNumeric;
            }

            // The value is assigned before the range check, so callers also get a number when the
            // result is NumberOutOfRange. The cast wraps values outside 0..65535. For example,
            // 70000 becomes 4464 (70000 - 65536), and -1 becomes 65535.
            value = (ushort)nValue;
            // The range limits come from the wizard settings and are inclusive at both ends.
            if (nValue < SettingsService.ConnectionIdMinDec ||
                nValue > SettingsService.ConnectionIdMaxDec)
            {
                return PGGetParamIdResult.NumberOutOfRange;
            }

            return PGGetParamIdResult.NumberValid;
        }

        /// <summary>
        /// create wizards connection
        /// </summary>
        /// <param name="remoteTargetAsCore">remote target</param>
        /// <returns>created connection info</returns>
        public IConnInfo CreateConnection(ICoreObject remoteTargetAsCore)
        {
            // A null remote target is allowed. The connection is then created with no partner
            // object.
            IConfigBase remoteTarget = null;
            if (remoteTargetAsCore != null)
            {
                remoteTarget = EvvazaBasicsFacade.GetConfigObject(remoteTargetAsCore);
            }
            IConfigBase localTarget = EvvazaBasicsFacade.GetConfigObject(this.LocalTarget);


            // The connection is always created as active, accepts any hardware type and uses the
            // IDs of both sides.
            ConnWayFlags connWayFlags = ConnWayFlags.Active | ConnWayFlags.ForceHwTypeAny | ConnWayFlags.UseBothIds;

            NameVersion pointClassNameVersion = new NameVersion("S7ConnectionPoint",
                new DlcVersion(1, 0, 0, 0));

            IConnInfo connInfo = ConnectionService.CreateConnInfo(pointClassNameVersion, localTarget,
                null, remoteTarget, null, connWayFlags);

            // add context as argument
            connInfo.CustomArguments.Add("WizardContext", "PGWizard");

            // create the connection via command
            var commandProcessor = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            // If the command processor cannot be loaded, no command is executed. The connection
            // info is still returned to the caller.
            if (commandProcessor != null)
            {
                var command = commandProcessor.CreateCommand("PGWiz.CreateConnection");
                command.Arguments.Add("IConnInfo", connInfo);
                // CheckOnly false makes the command actually create the connection instead of only
                // checking it.
                command.Arguments.Add("CheckOnly", false);
                command.Arguments.Add("PGService", this);
                command.Arguments.Add("RequiresInputValidation", false);

                // This cast requires EditorSupport to be a PgBaseSupport. Any other type throws
                // InvalidCastException here.
                command.CommandTarget = ((PgBaseSupport)this.EditorSupport).PgtConService;
                var result = commandProcessor.Execute(command).CommandResult;
                var executionCode = result.ReturnCode;
            }

            return connInfo;
        }

        #region private methods

        /// <summary>
        /// Returns the error state summary of the stored error states
        /// </summary>
        private ErrorState PropertyAdapterSummary()
        {
            // With no stored states the summary is Normal, so the node shows as valid until some
            // adapter reports a failure.
            ErrorState errorState = ErrorState.Normal;

            // lambda expression: if any adapter has failed state the summary will fail to
            var checkResult = m_ValidationStates.Values.Any(adapterState => !adapterState);

            if (checkResult)
                errorState = ErrorState.Error;
            return errorState;
        }

        /// <summary>
        /// Updates the property page status.
        /// </summary>
        /// <param name="errorState">State of the error.</param>
        private void UpdatePropertyPageStatus(ErrorState errorState)
        {
            //
            // Update the connection node state (tree node icon overlay items)
            //
            if (!BasePropertyContainer.ContainsKey("Connection_Status"))
            {
                return;
            }

            TreeNodeStatusPropertyAdapter pa =
                    BasePropertyContainer["Connection_Status"] as TreeNodeStatusPropertyAdapter;
            PropertyAdapterTreeNodeState nodeState =
                        PropertyAdapterTreeNodeState.Valid;
            if (errorState == ErrorState.Error)
                nodeState = PropertyAdapterTreeNodeState.Error;
            // An entry of some other adapter type is also left untouched.
            if (pa == null)
                return;

            pa.PropertyValue = nodeState;
        }

        /// <summary>
        /// Checks whether the given target is online
        /// </summary>
        /// <param name="target">The target to check</param>
        /// <returns>true if the target is online</returns>
        public bool IsTargetOnline(ICoreObject target)
        {
            // This requires the online helper, which is set only when construction completes and
            // is cleared by Dispose.
            return m_OnlineHelper.IsTargetOnline(target);
        }

        /// <summary>
        /// Adapters need access to online/offline state information 
        /// Adapters are read only while online
        /// </summary>
        internal void SetAdaptersOnlineOffline()
        {
            // used m_EditorSupport and not BasePropertyContainer to be online changes aware while change is made
            // if BasePropertyContainer is used the adapter needs to be refreshed to get readonly state

            PgBaseSupport pgSupport = this.EditorSupport as PgBaseSupport;
            // When the editor support is not a PgBaseSupport, or the connection service or its
            // adapter handler is missing, the read-only state is not updated.
            if (pgSupport != null && pgSupport.PgtConService != null && pgSupport.PgtConService.PropertyAdapterHandler != null)
            {
                pgSupport.PgtConService.PropertyAdapterHandler.SetAdaptersReadonly();
            }
        }

        #endregion private methods

        #region event handling

        internal void OnlineService_OnlineStateChanged(object sender, OnlineStateChangedEventArgs e)
        {
            // Only real online/offline transitions change the read-only state. Other transitions
            // are ignored.
            if (e.StateTransition == OnlineStateTransition.WentOnline ||
                e.StateTransition == OnlineStateTransition.WentOffline)
            {
                SetAdaptersOnlineOffline();
            }
        }

        #endregion event handling
        #region Dispose

        /// <summary>
        /// Releases all resources used by the <see cref="PGService"/>.
        /// </summary>
        public void Dispose()
        {
            // Passing !m_Disposed turns a second Dispose call into a no-op, because the private
            // overload returns early for false.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // If disposing equals false, the method has been called by the
            // runtime from inside the finalizer and you should not reference
            // other objects. Only unmanaged resources can be disposed.
            if (!disposing)
            {
                return;
            }

            // m_Disposed is set before the online helper is released, so the instance is marked
            // disposed even if unregistering throws.
            m_SettingService = null;
            m_Disposed = true;

            if (m_OnlineHelper != null)
            {
                // The handler is detached before the helper is unregistered, so no state-change
                // events arrive during teardown.
                m_OnlineHelper.OnlineService.OnlineStateChanged -= OnlineService_OnlineStateChanged;
                m_OnlineHelper.Unregister();
            }

            m_OnlineHelper = null;

        }
        #endregion Dispose
    }
}
