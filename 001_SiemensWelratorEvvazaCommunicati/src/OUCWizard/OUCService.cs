using System;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
    #region ClassOUCService

    /// <summary>
    /// Wizard service for one open communication connection. It holds the local and partner targets
    /// and their data block wrappers, writes the ID, CONNECT, ADDR and CONT parameters to the
    /// property page, follows deletions and block connection point notifications, and sums the
    /// per-adapter validation results into the status icon.
    /// </summary>
    internal class OUCService : ITService, IService, IDisposable
    {
        #region fields
        private bool m_Disposed;
        private readonly IWorkingContext m_WorkingContext;
        private IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        private HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.IImageProvider m_ImageProvider;
        private WizardResourceManager m_ResourceManager;
        private WizardNavigation m_Navigation;
        private WizardSettingsService m_SettingService;
        private OUCBlockService m_BlockService;
        private OUCPropertyAdapterUtilities m_AdapterUtilities;
        private WizardUtilities m_WizardUtilities;
        private WizardOnlineHelper m_OnlineHelper;
        private readonly Dictionary<string, bool> m_ValidationStates;
        private EditorSupportBase m_EditorSupport;
        private WizardConnectorServiceBase m_ConnectorService;
        private IconService m_IconService;
        #endregion
        #region public members
        /// <summary>
        /// Returns the property adapter with a given name.
        /// </summary>
        public IWizardPropertyAdapterBase GetDictionaryPropertyAdapter(string adapterName)
        {
            // Returns null when the container is not yet set, the name is null, or the entry is
            // not an IWizardPropertyAdapterBase.
            if ( BasePropertyContainer != null  &&  adapterName != null  &&  BasePropertyContainer.ContainsKey(adapterName))
            {
                return BasePropertyContainer[adapterName] as IWizardPropertyAdapterBase;
            }
            return null;
        }
        #endregion 
        #region IService implementation
        public WizardConnectorServiceBase ConnectorService
        {
            get { return m_ConnectorService; }
            set { m_ConnectorService = value; }
        }
        ///\copydoc IService::WorkingContext
        public IWorkingContext WorkingContext
        {
            get
            {
                // A working context passed to the constructor wins; otherwise it is taken from the
                // local target, which gives null until a local target implementing IDlc is set.
                if (m_WorkingContext != null)
                    return m_WorkingContext;

                IDlc dlc = EditorSupport.DataContainer.LocalTarget as IDlc;

                return dlc == null ? null : dlc.WorkingContext;
            }
        }

        /// \copydoc IService::EvvazaBasicsFacade
        public IEvvazaBasicsFacade EvvazaBasicsFacade
        {
            get
            {
                // Loaded once through the DLC manager and cached; a null result is not cached, so
                // the load is retried on the next call.
                return m_EvvazaBasicsFacade ?? 
                    (m_EvvazaBasicsFacade = WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade);
            }
        }
        /// \copydoc IService::Utilities
        public WizardUtilities Utilities
        {
            get { return m_WizardUtilities; }
        }
        #endregion
        #region ITService implementation

        /// \copydoc ITService::ImageProvider
        public HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.IImageProvider ImageProvider
        {
            get
            {
                return m_ImageProvider ?? (m_ImageProvider =
                    (HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.IImageProvider)
                        WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.ImageProvider"));
            }
        }

        /// \copydoc ITService::ResourceManager
        public WizardResourceManager ResourceManager
        {
            get
            {
                return m_ResourceManager ?? (m_ResourceManager = new WizardResourceManager(
                    "Siemens.Welrator.Evvaza.Communications.Resources.Communications",
                    Assembly.GetExecutingAssembly()));
            }
        }

        /// \copydoc ITService::Navigation
        public WizardNavigation Navigation
        {
            get { return m_Navigation ?? (m_Navigation = new WizardNavigation()); }
        }

        /// \copydoc ITService::SettingsService
        public WizardSettingsService SettingsService
        {
            // Created on first access with the block service at that moment, so reading it before
            // the constructor has built m_BlockService captures a null block service for good.
            get { return m_SettingService ?? (m_SettingService = new WizardSettingsService(m_BlockService, null)); }
        }

        /// \copydoc ITService::BasePropertyContainer
        public Dictionary<string, IPropertyAdapter> BasePropertyContainer { get; set; }

        /// \copydoc ITService::BlockService
        public WizardBlockService BlockService
        {
            get { return m_BlockService; }
        }
        /// \copydoc ITService::AdapterUtilities
        public WizardPropertyAdapterUtilities AdapterUtilities
        {
            get { return m_AdapterUtilities; }
        }
        /// \copydoc ITService::LocalUdt
        public ICoreObject LocalUdt
        {
            get
            {
                // A deleted local data block is released on read, so callers get null instead of a
                // deleted object.
                if (EditorSupport.DataContainer.LocalUdt != null && EditorSupport.DataContainer.LocalUdt.IsDeleted)
                {
                    InitLocalDataObject(null);
                }

                return EditorSupport.DataContainer.LocalUdt;
            }
            set { InitLocalDataObject(value); }
        }
        /// \copydoc ITService::RemoteUdt
        public ICoreObject RemoteUdt
        {
            get
            {
                if (EditorSupport.DataContainer.RemoteUdt != null && EditorSupport.DataContainer.RemoteUdt.IsDeleted)
                {
                    InitRemoteDataObject(null);
                }

                return EditorSupport.DataContainer.RemoteUdt;
            }
            set { InitRemoteDataObject(value); }
        }
        /// \copydoc ITService::RemoteTarget
        public WizardControllerTarget RemoteTarget
        {
            get
            {
                // if the remote target is nothing or deleted, reset it
                if (EditorSupport.DataContainer.RemoteTarget != null
                    && EditorSupport.DataContainer.RemoteTarget.Target != null
                    && EditorSupport.DataContainer.RemoteTarget.Target.IsDeleted)
                {
                    EditorSupport.DataContainer.RemoteTarget = WizardControllerTarget.CreateUnspecificTarget();
                    InitRemoteDataObject(null);
                }
                return EditorSupport.DataContainer.RemoteTarget;
            }
            set
            {
                // Setting the same target again keeps the installed handlers instead of removing
                // and reinstalling them.
                if (Object.Equals(EditorSupport.DataContainer.RemoteTarget, value))
                    return;

                // Is needed to detect if some timeout variables must be deleted
                if (EditorSupport.DataContainer.RemoteTarget != null 
                    && EditorSupport.DataContainer.RemoteTarget.Target != null
                    && m_BlockService != null)
                {
                    // Handlers must leave the old partner before the new one is stored, or events
                    // from the previous CPU would still reach the block service.
                    m_BlockService.RemovePlcEventHandler(EditorSupport.DataContainer.RemoteTarget.Target);
                    m_BlockService.RemoveBlockEventHandler(EditorSupport.DataContainer.RemoteTarget.Target);
                }

                // The online handler is cleared first and only rebuilt when the new target has a
                // core object, so an unspecific target never keeps the old partner's online state.
                EditorSupport.WizardOnlineService.RemoteTargetOnlineHandler = null;
                EditorSupport.DataContainer.RemoteTarget = value;

                if (EditorSupport.DataContainer.RemoteTarget != null 
                    && EditorSupport.DataContainer.RemoteTarget.Target != null
                    && m_BlockService != null)
                {
                    // Is needed to detect if some timeout variables must be deleted or timeout comment changed
                    m_BlockService.InstallPlcEventHandler(EditorSupport.DataContainer.RemoteTarget.Target);
                    m_BlockService.InstallBlockEventHandler(EditorSupport.DataContainer.RemoteTarget.Target);

                    EditorSupport.WizardOnlineService.RemoteTargetOnlineHandler =
                        new TargetOnlineHandler(EditorSupport.DataContainer.RemoteTarget.Target);
                }
            }
        }


        /// \copydoc ITService::PropertyPageSupport
        public IWizardPropertyPageSupport PropertyPageSupport
        {
            get
            {
                return EditorSupport != null 
                    ? EditorSupport.PropertyPageSupportFacade
                    : null;
            }
        }

        /// \copydoc ITService::EditorSupport
        public EditorSupportBase EditorSupport
        {
            // An explicitly set editor support takes precedence over the one held by the connector
            // service.
            get { return m_EditorSupport ?? (m_ConnectorService != null ? m_ConnectorService.EditorSupport : null); }
            set 
            {
                m_EditorSupport = value;
                // The online helper keeps its own reference, so it has to follow every change.
                if (m_OnlineHelper != null)
                    m_OnlineHelper.SetEditorSupport(m_EditorSupport);
            }
        }

        /// \copydoc ITService::IconService
        public IconService IconService
        {
            get
            {
                return m_IconService;
            }
        }
        #endregion
        #region ITService implementation
        /// \copydoc ITService::LocalUdtDBExists
        public bool LocalUdtDBExists()
        {
            return EditorSupport.DataContainer.LocalUdt != null;
        }

        /// \copydoc ITService::SetInterfaceFromDataObject
        public void SetInterfaceFromDataObject(IWizardDataObject dataObject)
        {
            if(dataObject == null)
                return;
           
            ICoreObject connector = null;
            bool isLocal = true;
            // A data object that matches neither data block is treated as local on the edited
            // connection's own target.
            if(Object.Equals(dataObject.CoreObject, EditorSupport.DataContainer.LocalUdt))
            {
                connector = EditorSupport.DataContainer.LocalTarget;
            }
            // Checked after the local match, so a block equal to both ends is handled as the
            // partner.
            if(dataObject.CoreObject.Equals(EditorSupport.DataContainer.RemoteUdt) 
                && RemoteTarget != null)
            {
                isLocal = false;
                connector = RemoteTarget.Target;
            }

            // if connector is null, then the connection is not yet assigned to a parent module.
            // thus use the parent module of edited connection
            connector = connector ?? EditorSupport.DataContainer.LocalTarget; 

            IWizardPropertyAdapterBase propertyAdapter =
                GetDictionaryPropertyAdapter(isLocal
                        ? "TechFunc.InterfaceListLocal"
                        : "TechFunc.InterfaceListPartner");

            if (dataObject.IsTypeSafeDb)
            {
                uint id = dataObject.GetValue<uint>("InterfaceID");
                // For type-safe DBs the stored InterfaceID is the hardware address (LADDR) of the
                // interface, looked up below the connector's parent.
                WizardListElementInterface targetInterfaceListElement = Utilities.GetInterfaceListElementByLaddr((int)id, connector.GetParent());

                OUCPropertyAdapterHandler ouciInterfaceHandler = m_ConnectorService != null ? m_ConnectorService.PropertyAdapterHandler as OUCPropertyAdapterHandler : null;
                // Without an OUC-specific handler neither the interface nor the unavailable marker
                // is shown.
                if (ouciInterfaceHandler == null)
                    return;
                if(targetInterfaceListElement != null)
                {
                    if (isLocal)
                    {
                        ouciInterfaceHandler.SetLocalInterface(propertyAdapter, targetInterfaceListElement, dataObject, false);
                    }
                    else
                    {
                        ouciInterfaceHandler.SetRemoteInterface(propertyAdapter, targetInterfaceListElement);
                    }
                }
                else
                {
                    // no interface exists with this id
                    WizardListElementInterface targetInterface = new WizardListElementInterface(WizardInterfaceStatusType.InterfaceUnavailable);
                    if (isLocal)
                    {
                        ouciInterfaceHandler.SetLocalInterface(propertyAdapter, targetInterface, dataObject, true);
                    }
                    else
                    {
                        ouciInterfaceHandler.SetRemoteInterface(propertyAdapter, targetInterface);
                    }
                }
            }
            else
            {
                // DB is no type-safe DB
                WizardConnectorServiceBase handler = m_EditorSupport.ConnectorService;
                if (handler == null) return;
                // Get interface
                WizardListElementInterface removeInterface = m_WizardUtilities.GetInterfaceFromNonTypesafeDb(connector, dataObject);

                // Set interface in figure and property page
                WizardPropertyAdapterHandler propertyAdapterHandler = handler.PropertyAdapterHandler ;
                if (isLocal)
                {
                    propertyAdapterHandler.SetLocalInterface(propertyAdapter, removeInterface);
                }
                else
                {
                    propertyAdapterHandler.SetRemoteInterface(propertyAdapter, removeInterface);
                }
            }
        }
        #endregion
        #region private members

        /// <summary>
        /// Inits the service object with the editor support object and connector and sets it working context.
        /// </summary> 
        /// <param name="connector">Connector object, that was instantiated with the lambdaTree.</param>
        /// <param name="targetWorkingContext">Changes beyond the editor's possibilities affect the whole application.</param>
        public OUCService(EditorSupportBase editorSupportBase, ICoreObject connector, IWorkingContext targetWorkingContext) : this(editorSupportBase, targetWorkingContext)
        {
            // Ordering matters: the two-argument constructor runs first and must have set
            // EditorSupport before the local target is stored in its data container.
            if(connector == null)
                throw new ArgumentNullException ("connector");

            EditorSupport.DataContainer.LocalTarget = connector;
            EditorSupport.WizardOnlineService.LocalTargetOnlineHandler = new TargetOnlineHandler(connector);
            // Goes through the RemoteTarget setter so the block and PLC event handlers and the
            // partner online handler are installed for the new target.
            RemoteTarget = new WizardControllerTarget();   
        }

        /// <summary>
        /// Inits the service object with the editor support object and the working context.
        /// </summary>
        public OUCService(EditorSupportBase editorSupportBase, IWorkingContext targetWorkingContext)
        {
            if(editorSupportBase == null)
            {
                // A missing editor support is replaced by a freshly loaded default one, so
                // EditorSupport is never null after construction.
                editorSupportBase = new EditorSupportBase();
                editorSupportBase.Load();
            }
            EditorSupport = editorSupportBase;

            if (targetWorkingContext == null)
            {
                targetWorkingContext = WorkingContext;
                if (targetWorkingContext == null) 
                {
                    // Without any working context the object stays half built: no block service,
                    // utilities, validation dictionary or notification subscription. Members that
                    // use those fields will then throw.
                    return;
                }
            }

            // m_WorkingContext is readonly and can only be assigned here; the null check keeps the
            // first value.
            if (m_WorkingContext == null)
            {
                m_WorkingContext = targetWorkingContext;
            }

            m_BlockService = new OUCBlockService(WorkingContext, this);
            
            m_AdapterUtilities = new OUCPropertyAdapterUtilities(this);

            // Capacity 31 is only a starting size; the dictionary grows as adapters report.
            m_ValidationStates = new Dictionary<string, bool>(31);

            m_OnlineHelper = new WizardOnlineHelper(m_EditorSupport);

            m_WizardUtilities = new WizardUtilities(WorkingContext, EditorSupport);

            // The subscription is removed again in Dispose; a handler that stays registered would
            // keep this instance alive.
            editorSupportBase.NotificationServiceClient.Add(
                BlockConnectionPointData.TypeId,
                new EventHandler<NotificationEventArgs>(OnBlockConnectionPointDataChanged));

            if (WorkingContext != null)
                m_IconService = WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IconService;
        }

        /// <summary>
        /// Function to handle the block connection point data changed notification
        /// </summary>
        /// <param name="sender">Sender of the message</param>
        /// <param name="e">Event arguments</param>
        private void OnBlockConnectionPointDataChanged(object sender, NotificationEventArgs e)
        {
            if (e == null)
                return;

            // A refresh is passed on with ObjectId.Null and is not filtered by connection point
            // id.
            if (e.NotificationType == NotificationType.Refresh)
            {
                EditorSupport.PropertyAdapterHandlerDecorator.OnLocalBlockConnectionPointDataChanged(this, e, ObjectId.Null);
                return;
            }
                
            // react on error state change of local connection point
            if (EditorSupport.DataContainer.DataObjectLocal == null || EditorSupport.DataContainer.DataObjectLocal.ConnPoint == null)
                return;

            ObjectId idLocal = EditorSupport.DataContainer.DataObjectLocal.ConnPoint.Id;
            if (e.ContainsIdOfInterest(idLocal))
            {
                EditorSupport.PropertyAdapterHandlerDecorator.OnLocalBlockConnectionPointDataChanged(this, e, idLocal);
            }
            // react on error state change of remote connection point
            ICoreObject remoteConnPoint = EditorSupport.DataContainer.DataObjectLocal?.GetConnInfo()?.RemoteConnPointCoreObject;
            if (remoteConnPoint != null)
            {
                ObjectId idRemote = remoteConnPoint.Id;
                if (e.ContainsIdOfInterest(idRemote))
                {
                    EditorSupport.PropertyAdapterHandlerDecorator.OnRemoteBlockConnectionPointDataChanged(this, e, idRemote);
                }
            }
        }

        /// <summary>
        /// Initializes the user data base wrapper, which will provide all necessary block handling methods at user data base level.
        /// dataBlock == null only releases old udt
        /// </summary>
        public void InitLocalDataObject(ICoreObject dataBlock)
        {
            IWizardDataContainer dataContainer = EditorSupport.DataContainer;

            if (dataBlock == null)
            {
                if (dataContainer.DataObjectLocal != null)
                {
                    dataContainer.DataObjectLocal = null;
                }
                // Dereferences m_ConnectorService without a check, so releasing a block needs the
                // connector service to be set.
                m_ConnectorService.PropertyAdapterHandler.LocalTobObject = null;
                return;
            }

            // Setting the same block again keeps the existing wrapper and skips the initial-value
            // check.
            if (dataContainer.DataObjectLocal != null && ((ICoreObject)dataContainer.DataObjectLocal.CoreObject).Equals(dataBlock))
            {
                return; // do not create another object 
            }

            SetLocalDataObject(WizardDataObject.CreateDataObject(this, dataBlock, true));
        }

        /// <summary>
        /// Sets the local DataObject = LocalUdt
        /// </summary>
        /// <param name="dataObject"></param>
        public void SetLocalDataObject(IWizardDataObject dataObject)
        {
            EditorSupport.DataContainer.DataObjectLocal = dataObject;

            string dbSubType = dataObject.GetDbSubType();
            // Plain and TCON_IP DBs count as new while their id is 0. All other subtypes are
            // treated as special DBs with a fixed length of 64, and any other length triggers
            // initialization.
            if(dbSubType == "DB"
                || dbSubType == "TCON_IP_v4"
                || dbSubType == "TCON_IP_RFC")
            {
                ushort dbId = dataObject.GetValue<ushort>("id");
                if(dbId == 0)
                {
                    // set initial values
                    BlockService.SetDataObjectInitialValues(dataObject);
                }
            }
            else
            {
                // special DBs have fix length of 64
                ushort dbLength = dataObject.GetValue<ushort>("block_length");
                if(dbLength != 64)
                {
                    // set initial values
                    BlockService.SetDataObjectInitialValues(dataObject);
                }
            }
        }

        /// <summary>
        /// Initializes the remote data base wrapper, which will provide all necessary block handling methods at remote data base level.
        /// </summary>
        /// <param name="dataBlock">Remote communication data block</param>
        public void InitRemoteDataObject(ICoreObject dataBlock)
        {
            if(dataBlock == null)
            {
                EditorSupport.DataContainer.DataObjectRemote = null;
                m_ConnectorService.PropertyAdapterHandler.RemoteTobObject = null;
                return;
            }

            if(EditorSupport.DataContainer.DataObjectRemote != null && 
               Object.Equals(EditorSupport.DataContainer.DataObjectRemote.CoreObject, dataBlock))
            {
                return; // do not create another object 
            }

            SetRemoteDataObject(WizardDataObject.CreateDataObject(this, dataBlock, false));
        }

        /// <summary>
        /// Sets the remote DataObject = RemoteUdt
        /// </summary>
        /// <param name="dataObject"></param>
        public void SetRemoteDataObject(IWizardDataObject dataObject)
        {
            bool typeSafeDbUsageRequested = false;
            // The remote DB format depends on whether the partner CPU supports type-safe DBs, not
            // on the DB itself; without a partner target the 64-byte rule applies.
            if(RemoteTarget != null)
                typeSafeDbUsageRequested = WizardUtilities.CpuSupportsTypeSafeDBs(RemoteTarget.Target);

            EditorSupport.DataContainer.DataObjectRemote = dataObject;

            if(typeSafeDbUsageRequested)
            {
                // check if remote DB is new
                if (EditorSupport.DataContainer.DataObjectRemote.GetValue<ushort>("id") == 0)
                {
                    // set initial values
                    BlockService.SetDataObjectInitialValues(EditorSupport.DataContainer.DataObjectRemote);
                }
            }
            else
            {
                // special DBs have fix length of 64
                if (EditorSupport.DataContainer.DataObjectRemote.GetValue<ushort>("block_length") != 64)
                {
                    // set initial values
                    BlockService.SetDataObjectInitialValues(EditorSupport.DataContainer.DataObjectRemote);
                }
            }
        }

        /// <summary>
        /// Gets a dictionary of valdation states that holds all property adapter results for validation.
        /// </summary>
        /// <returns>The dictionary containing the validation states for all property adapters.</returns>
        public Dictionary<string, bool> ValidationStates
        {
            get { return m_ValidationStates; }
        }

        /// <summary>
        /// Resets the service (e.g. if partner object has been deleted).
        /// </summary>
        /// <param name="deletedObject">Deleted object, may be a local or remote DB or
        /// a local or remote target.</param>
        /// <param name="resetRemotePartner">Reset remote partner</param>
        public void ResetService(ICoreObject deletedObject, bool resetRemotePartner)
        {
            // Returns early while the environment is being torn down, for example at project
            // close.
            if (PropertyPageSupport.EnvironmentCaller == null)
            {
                // can happen at project close, when the objects are dying step by step.
                return;
            }

            if (PropertyPageSupport.EnvironmentInstDb == null
                && WizardUtilities.GetMultiInstanceDb(PropertyPageSupport) == null)
            {
                // don' reset service, if not valid
                return;
            }

            // On undo or redo the whole state is reloaded from the connector service and the
            // deleted object is not examined.
            if(EditorSupport.WizardUndoManager.IsUndoRedo == true)
            {
                ConnectorService.LoadData();
            }
            else if (EditorSupport.DataContainer.RemoteTarget.Target != null &&
                       Object.Equals(EditorSupport.DataContainer.RemoteTarget.Target, deletedObject))
            {
                RemoteTarget = WizardControllerTarget.CreateUnspecificTarget();
                InitRemoteDataObject(null);

                // Reset RemoteTarget
                IWizardPropertyAdapterBase propertyAdapter = GetDictionaryPropertyAdapter("TechFunc.EndPointNamePartner");
                ((IPropertyAdapter)propertyAdapter).PropertyValue = new WizardListElementTarget((ICoreObject)null);
                propertyAdapter.Refresh(PropertyChangedReason.All, true, null);

                // partner is invalid now, so we no longer need udt related entries
                m_AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            }
            else if (EditorSupport.DataContainer.LocalUdt != null &&
                        Object.Equals(EditorSupport.DataContainer.LocalUdt, deletedObject))
            {
                InitLocalDataObject(null);
                // Without an instance DB, only the user data block of an indirectly addressed
                // connection was deleted, so CONNECT and ADDR keep their values.
                if (PropertyPageSupport.EnvironmentInstDb != null)
                {
                    // if environment contains an InstDb, then also the instance DB has been deleted.
                    // else: it is a indirect addressed S7 multi connection, which user data block was deleted.
                    SetParam_CONNECT(String.Empty);
                    SetParam_ADDR(String.Empty);
                }
                // partner is invalid now, so we no longer need udt related entries
                m_AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            }
            else if(EditorSupport.DataContainer.RemoteUdt != null && 
                    Object.Equals(EditorSupport.DataContainer.RemoteUdt, deletedObject))
            {
                InitRemoteDataObject(null);
                // partner is invalid now, so we no longer need udt related entries
                m_AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            }
            else if(EditorSupport.DataContainer.LocalTarget != null && 
                    Object.Equals(EditorSupport.DataContainer.LocalTarget, deletedObject))
            {
                // -> if CPU was deleted...
                InitLocalDataObject(null);
            }
        }

        /// <summary>
        /// Returns a value, based on result of async adapter validations. The value can be one of the following
        /// values:
        /// OK, i.e. no validation failed.
        /// Error, i.e. at least one validation failed.
        /// </summary>
        private ErrorState PropertyAdapterSummary()
        {
            // Any adapter that last reported false keeps the summary at Error until it reports
            // true again; an empty dictionary gives OK.
            bool anyError = m_ValidationStates.Values.Any(adapterState => adapterState == false);
            if(anyError == false)
            {
                return ErrorState.OK;
            }
            return ErrorState.Error;
        }

        ///<summary>
        /// Updates the error icon in the properties dialog based on
        /// the given error state.
        /// </summary>
        private void UpdatePropertyPageStatus(ErrorState errorState)
        {
            TreeNodeStatusPropertyAdapter propertyAdapter = null;
            // A container without a "Connection_Status" entry just leaves the icon unchanged; a
            // null container throws.
            if (BasePropertyContainer.ContainsKey("Connection_Status"))
            {
                propertyAdapter = BasePropertyContainer["Connection_Status"] as TreeNodeStatusPropertyAdapter;
            }

            PropertyAdapterTreeNodeState state = PropertyAdapterTreeNodeState.Valid;
            if (errorState == ErrorState.Error)
            {
                state = PropertyAdapterTreeNodeState.Error;
            }

            // Writes only on a change, so repeated validations do not raise needless property
            // updates.
            if (propertyAdapter != null && (propertyAdapter.State != state))
            {
                propertyAdapter.PropertyValue = state;
            }
        }

        internal void UpdatePropertyPage()
        {
            m_AdapterUtilities.UpdateUiPropertiesGeneral();
            m_AdapterUtilities.UpdateUiPropertiesLocalStorageAdapter(GetDictionaryPropertyAdapter("TechFunc.CONNECT"));
        }

        /// <summary>
        /// Updates the icon property in the Properties dialog based on the current validation state.
        /// </summary>
        /// <param name="validationState">Current validation state</param>
        /// <param name="propertyAdapter">Property Adapter whose validation has been completed.</param>
        public void UpdateIconState(bool validationState, IPropertyAdapter propertyAdapter)
        {
            if (propertyAdapter == null)
            {
                throw new ArgumentNullException("propertyAdapter");
            }

            string name = propertyAdapter.PropertyName;
            m_ValidationStates[name] = validationState;

            ErrorState state;
            // A failure sets Error at once; a success still has to check the other adapters, since
            // one of them may still be failing.
            if (validationState == false)
            {
                state = ErrorState.Error;
            }
            else
            {
                state = this.PropertyAdapterSummary();
            }
            UpdatePropertyPageStatus(state);
        }

        public void SetParam_ID(int id) { SetParam_ID(id.ToString(CultureInfo.InvariantCulture)); }

        /// <summary>
        /// Set ID value
        /// </summary>
        /// <param name="id">Decimal string with the ID value</param>
        public void SetParam_ID(string id)
        {
            // GetParam_ID reads the ID currently on the property page; idRaised stays 0 for
            // NotNumeric, NumberNotVisible and NumberDefault, and the page is only written below
            // when the read gave a number or the default.
            ushort idRaised;
            WizardGetParamIdResult res = this.GetParam_ID(out idRaised);
            string idRaisedString = idRaised.ToString(CultureInfo.InvariantCulture);
            if (res == WizardGetParamIdResult.NumberOutOfRange || res == WizardGetParamIdResult.NumberValid || res == WizardGetParamIdResult.NumberDefault)
            {
                // Compares hash codes, not the strings, so "5" against a stored "W#16#5" counts as
                // different and the page value is rewritten with the new string.
                if (!(id.GetHashCode().Equals(idRaisedString.GetHashCode())))
                {
                    // Write Value in the property page
                    PropertyPageSupport.SetValue("ID", id);
                }
            }
            // The connection ID adapter is always updated, even when the page value was left alone
            // or the ID field is not visible.
            EditorSupport.PropertyAdapterHandlerDecorator.PropertyAdapterHandler.SetConnectionIdLocal(GetDictionaryPropertyAdapter("TechFunc.ID"), id);
        }

        /// <summary>
        /// Get ID value
        /// </summary>
        /// <param name="value">Value</param>
        /// <returns>WizardGetParamIdResult- Id result</returns>
        public WizardGetParamIdResult GetParam_ID(out ushort value)
        {
            value = 0;

            if (PropertyPageSupport == null)
            {
                return WizardGetParamIdResult.NumberDefault;
            }

            object idObject = PropertyPageSupport.GetValue("ID");
            if (idObject == null)
            {
                return WizardGetParamIdResult.NumberNotVisible;
            }

            string id_str = idObject.ToString();
            if (id_str.Length == 0)
            {
                return WizardGetParamIdResult.NumberDefault;
            }

            // "W#16#0" is treated as the default ID, so it is reported like an empty field rather
            // than as the number zero.
            if (string.Compare(id_str, "W#16#0", CultureInfo.InvariantCulture, CompareOptions.IgnoreCase) == 0)
            {
                return WizardGetParamIdResult.NumberDefault;
            }

            int tempValue;
            if (WizardStringUtilities.IECPLNumberToInt(id_str, out tempValue) == false)
            {
                return WizardGetParamIdResult.NotNumeric;
            }

            // The value is cast before the range check, so an out-of-range input such as 70000
            // comes back in the out parameter truncated to 16 bits (70000 becomes 4464) together
            // with NumberOutOfRange.
            value = (ushort)tempValue;

            // The bounds come from SettingsService, which is created lazily from m_BlockService on
            // first use.
            if (tempValue < SettingsService.ConnectionIdMinDec || tempValue > SettingsService.ConnectionIdMaxDec)
            {
                return WizardGetParamIdResult.NumberOutOfRange;
            }

            return WizardGetParamIdResult.NumberValid;
        }

        /// <summary>
        /// Set CONNECT parameters
        /// </summary>
        /// <param name="value">Parameters value</param>
        public void SetParam_CONNECT(string value)
        {
            // Data access to standard area is not allowed on ET200S IM 151 CPU PN/DP
            // therefore generate pointer that points to the udt full size.
            if ((EditorSupport.DataContainer.LocalTarget != null) && (this.LocalUdt != null) && WizardUtilities.IsSystemClassic(EditorSupport.DataContainer.LocalTarget) == true)
            {
                if (WizardBlockUtilities.IsConnectValueAnyPointer(value) == false)
                {
                    string symbolicId = WizardBlockUtilities.GetConnectAnyPointer(this.LocalUdt);
                    if (string.IsNullOrEmpty(symbolicId) != true)
                    {
                        value = symbolicId;
                    }
                }
            }
            else
            {
                // only symbol is transmitted -> add quotation marks and point if global DB
                if (String.IsNullOrEmpty(value) == false)
                {
                    // Quotes are added only where missing, so an already quoted symbol is not
                    // double-quoted; a global DB additionally gets the ".ConnectionData" member.
                    // Example: DB1 becomes "DB1".ConnectionData.
                    if (!value.StartsWith("\"", StringComparison.CurrentCulture))
                    {
                        value = "\"" + value;
                    }
                    if (!value.EndsWith("\"", StringComparison.CurrentCulture))
                    {
                        value = value + "\"";
                    }
                    // Needs a local data object whenever a non-empty value is passed.
                    if (EditorSupport.DataContainer.DataObjectLocal.IsGlobalDb)
                    {
                        value = value + ".ConnectionData";
                    }
                }
            }

            //value has value or not - set it
            if (PropertyPageSupport.EnvironmentTarget != null)
            {
                PropertyPageSupport.SetValue("CONNECT", value);
            }
        }

        /// <summary>
        /// Get CONNECT parameter
        /// </summary>
        /// <returns>Parameters value</returns>
        public string GetParam_CONNECT()
        {
            object connectValue = PropertyPageSupport.GetValue("CONNECT");
            if (connectValue == null)
            {
                return null;
            }
            return WizardStringUtilities.StripConnectParameterFormatting(connectValue.ToString());
        }

        /// <summary>
        /// Set ADDR parameters
        /// </summary>
        /// <param name="value">Parameters value</param>
        public void SetParam_ADDR(string value)
        {
            //add quotation marks and a point for global dbs to the addr
            if (String.IsNullOrEmpty(value) == false)
            {
                // Same quoting as CONNECT, with ".ADDR_Send" added for global DBs; empty or null
                // becomes String.Empty.
                if (!value.StartsWith("\"", StringComparison.CurrentCulture))
                {
                    value = "\"" + value;
                }

                if (!value.EndsWith("\"", StringComparison.CurrentCulture))
                {
                    value = value + "\"";
                }
                if (EditorSupport.DataContainer.DataObjectLocal.IsGlobalDb)
                {
                    value = value + ".ADDR_Send";
                }
            }
            else
            {
                value = String.Empty;
            }
            
            if (PropertyPageSupport.EnvironmentTarget != null)
            {
                PropertyPageSupport.SetValue("ADDR", value);
            }
        }

        /// <summary>
        /// Set CONT parameters
        /// </summary>
        /// <param name="value">Parameters value</param>
        public void SetParam_CONT(string value)
        {
            if (PropertyPageSupport == null || String.IsNullOrEmpty(value))
            {
                return;
            }

            // "true" in any case is stored as "TRUE". "SHOW_CONT" only writes "FALSE" when no
            // value exists yet, and every other value is ignored.
            if (String.Equals(value.ToUpper(CultureInfo.InvariantCulture), "TRUE"))
            {
                PropertyPageSupport.SetValue("CONT", "TRUE");
            }
            else if (String.Equals(value, "SHOW_CONT"))
            {
                if (String.IsNullOrEmpty(this.GetParam_CONT()))
                {
                    PropertyPageSupport.SetValue("CONT", "FALSE");
                }
            }
        }

        /// <summary>
        /// Get CONT parameters
        /// </summary>
        /// <returns>Parameters value</returns>
        public string GetParam_CONT()
        {
            object contValue = PropertyPageSupport?.GetValue("CONT");
            if (contValue == null)
            {
                return string.Empty;
            }
            return Convert.ToString(contValue);
        }

        /// <summary>
        /// Determines whether a specified target is online or not
        /// </summary>
        /// <param name="target"> The CoreObject of the target that should be checked at the moment</param>
        public bool IsTargetOnline(ICoreObject target)
        {
            return (m_OnlineHelper != null) && (m_OnlineHelper.IsTargetOnline(target));
        }

        /// <summary>
        /// This property provides access to the WizardOnlineHelper
        /// </summary>
        public WizardOnlineHelper OnlineHelper
        {
            get { return m_OnlineHelper; }
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            // Calling Dispose a second time passes false, so the cleanup runs only once.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Disposed = true;

                // Passes a new delegate for the same method and target; the removal relies on
                // delegate equality to match the one added in the constructor.
                EditorSupport.NotificationServiceClient.Remove(BlockConnectionPointData.TypeId, new EventHandler<NotificationEventArgs>(OnBlockConnectionPointDataChanged));

                // remove all event handlers from all online targets
                if (m_BlockService != null)
                {
                    m_BlockService.Dispose();
                    m_BlockService = null;
                }

                EditorSupport.DataContainer.LocalTarget = null;
                // Goes through the setter so the partner's PLC and block handlers are removed, as
                // far as the block service still exists; it was already nulled above.
                this.RemoteTarget = null;

                if (m_WizardUtilities != null)
                {
                    m_WizardUtilities.Dispose();
                    m_WizardUtilities = null;
                }

                EditorSupport.DataContainer.DataObjectRemote = null;
                EditorSupport.DataContainer.DataObjectLocal = null;
                m_SettingService = null;
                m_AdapterUtilities = null;

                if (m_OnlineHelper != null)
                {
                    m_OnlineHelper.Unregister();
                    m_OnlineHelper = null;
                }
            }
        }
        #endregion
    }
    #endregion
}
