using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Communications._CommandHandler;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Base of the connectors between a language-editor support and its connection wizard: creates the
    /// wizard service, handler and second-level validation (in the subclasses), the property adapters
    /// of the wizard, loads them from the connection DB, and writes the DB on the UpdateDbData command.
    /// </summary>
    public abstract class WizardConnectorServiceBase : IDlc, ICommandTarget, IDisposable
    {
        private IWorkingContext m_WorkingContext;
        private ITService m_WizardService;
        private WizardPropertyAdapterHandler m_PropertyAdapterHandler;
        private WizardSecondLevelValidation m_SecondLevelValidation;
        private bool m_Disposed;

        /// <summary>Creates the connector for DLC loading; <see cref="IDlc.Attach"/> gives it its context.</summary>
        protected WizardConnectorServiceBase()
        {
        }

        protected WizardConnectorServiceBase(IWorkingContext workingContext, EditorSupportBase localEditor)
        {
            m_WorkingContext = workingContext;
            EditorSupport = localEditor;
            // An editor support without a connector reaches its wizard through this one
            // (OUCCompileBL creates the connector and then reads it back from the support).
            if (localEditor != null && localEditor.ConnectorService == null)
            {
                localEditor.ConnectorService = this;
            }
        }

        #region Properties

        public EditorSupportBase EditorSupport { get; protected set; }

        public IWorkingContext WorkingContext => m_WorkingContext;

        /// <summary>The wizard service; it is told that this is its connector.</summary>
        internal ITService WizardService
        {
            get { return m_WizardService; }
            set
            {
                m_WizardService = value;
                if (value != null)
                {
                    value.ConnectorService = this;
                }
            }
        }

        /// <summary>The wizard's handler; the editor support's decorator forwards to it.</summary>
        internal WizardPropertyAdapterHandler PropertyAdapterHandler
        {
            get { return m_PropertyAdapterHandler; }
            set
            {
                m_PropertyAdapterHandler = value;
                if (EditorSupport?.PropertyAdapterHandlerDecorator != null)
                {
                    EditorSupport.PropertyAdapterHandlerDecorator.PropertyAdapterHandler = value;
                }
            }
        }

        internal WizardPropertyAdapterUtilities PropertyAdapterUtilities { get; set; }

        /// <summary>The wizard's second-level validation; the editor support's controller forwards to it.</summary>
        internal WizardSecondLevelValidation SecondLevelValidation
        {
            get { return m_SecondLevelValidation; }
            set
            {
                m_SecondLevelValidation = value;
                if (EditorSupport?.SecondLevelValidationController != null)
                {
                    EditorSupport.SecondLevelValidationController.SecondLevelValidation = value;
                }
            }
        }

        /// <summary>The property adapters of the wizard by name.</summary>
        internal IDictionary<string, IWizardPropertyAdapterBase> PropertyAdapterContainer { get; } = new Dictionary<string, IWizardPropertyAdapterBase>();

        /// <summary>The configuration mode the wizard shows (for the selection of its buttons).</summary>
        internal WizardConfigurationModeType ConfigurationMode { get; set; }

        /// <summary>True once <see cref="Initialize"/> has done its one-time part.</summary>
        protected bool InitCalled { get; set; }

        /// <summary>True when the hardware configuration can be reached through the wizard service.</summary>
        protected bool IsEvvazaAvailable => WizardService?.EvvazaBasicsFacade != null;

        #endregion

        #region Set-up and data

        /// <summary>Forgets the adapters of a previous set-up; the subclasses create the wizard on top.</summary>
        public virtual void SetUpPropertyAdapter(ICoreObject connector, string xmlPath)
        {
            PropertyAdapterContainer.Clear();
            InitCalled = false;
        }

        /// <summary>
        /// First call: installs the block events, the remote partner and, for configured connections,
        /// the connection in the DB, then starts the validation. Later calls reload the data.
        /// </summary>
        internal virtual void Initialize()
        {
            if (PropertyAdapterHandler == null)
            {
                return;
            }
            if (InitCalled)
            {
                ClearCaches();
                LoadData();
                return;
            }
            InitCalled = true;

            WizardService.BlockService?.InstallBlockEventHandler(WizardService.LocalUdt?.GetTarget());
            PropertyAdapterHandler.InitRemotePartner();
            ClearCaches();

            if (EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbType == WizardDbType.TCON_Configured)
            {
                PropertyAdapterHandler.SetConfiguredConnectionToDataLayer(WizardService.LocalUdt);
            }

            if (EditorSupport.ValidationManagerConnection != null)
            {
                EditorSupport.ValidationManagerConnection.CanDoValidation = true;
                EditorSupport.ValidationManagerConnection.UpdateValidation();
            }
            LoadData();
        }

        /// <summary>Property-view callback of the overview's button bar (the layout names it under "CommOverviewBar"): handed to the editor support.</summary>
        public void CommOverviewBarCustomLayoutUserControlCallBack(Control control) => EditorSupport?.CommOverviewBarCustomLayoutUserControlCallBack(control);

        /// <summary>Property-view callback of the grid of configured connections (the layout names it under CALLBACKCOMMOVERVIEW): handed to the editor support.</summary>
        public void CommGridOverviewCustomLayoutUserControlCallBack(Control control) => EditorSupport?.CommGridOverviewCustomLayoutUserControlCallBack(control);

        /// <summary>Reads the wizard's values from the connection DBs into the adapters.</summary>
        internal virtual void LoadData()
        {
            if (PropertyAdapterHandler == null || WizardService == null)
            {
                return;
            }
            ClearCaches();
            PropertyAdapterHandler.LoadConfigurationMode();
            PropertyAdapterHandler.LoadLocalStorage();
            PropertyAdapterHandler.LoadProtocolType();
            PropertyAdapterHandler.LoadLocalInterface();
            PropertyAdapterHandler.LoadRemoteData();
            PropertyAdapterUtilities?.UpdateUiPropertiesGeneral();
        }

        /// <summary>Drops the cached DB values of both ends.</summary>
        protected void ClearCaches()
        {
            IWizardDataContainer dataContainer = EditorSupport?.DataContainer;
            dataContainer?.DataObjectLocal?.ClearValueCache();
            dataContainer?.DataObjectRemote?.ClearValueCache();
        }

        /// <summary>
        /// Writes the connection ID of the call's ID parameter into the local connection DB when they
        /// differ (the UpdateDbData command).
        /// </summary>
        internal virtual bool UpdateDbData()
        {
            IWizardDataObject local = EditorSupport?.DataContainer?.DataObjectLocal;
            if (WizardService == null || local?.DataManager?.DbData?.GetItem("id") == null)
            {
                return false;
            }
            ushort id;
            WizardGetParamIdResult result = WizardService.GetParam_ID(out id);
            if (result != WizardGetParamIdResult.NumberValid)
            {
                return false;
            }
            object current = local.GetValue("id");
            if (current != null && Convert.ToUInt16(current) == id)
            {
                return false;
            }
            local.SetValue("id", id);
            return true;
        }

        /// <summary>Makes every adapter read-only while the environment is read-only or the controller is online.</summary>
        internal virtual void SetPropertyReadOnlyState()
        {
            if (WizardService == null)
            {
                return;
            }
            ICoreObject target = EditorSupport?.PropertyPageSupportFacade?.EnvironmentTarget;
            bool readOnly = (EditorSupport?.PropertyPageSupportFacade?.IsEnvironmentReadOnly ?? false)
                || (target != null && WizardService.IsTargetOnline(target));
            foreach (IWizardPropertyAdapterBase adapter in PropertyAdapterContainer.Values)
            {
                adapter.ReadOnlyInternal = readOnly;
            }
        }

        /// <summary>
        /// Adds the adapters every wizard shows, bound to the editor support's decorator (getters and
        /// setters) and second-level validation controller (validators).
        /// </summary>
        protected void SetupBasePropertyAdapters()
        {
            WizardPropertyAdapterDecorator h = EditorSupport.PropertyAdapterHandlerDecorator;
            WizardSecondLevelValidationController v = EditorSupport.SecondLevelValidationController;

            Add<WizardListElementConfigurationMode>(WizardStringConstants.ConfigurationMode, h.GetConfigurationMode, h.SetConfigurationMode, v.ValidateConfigurationMode);
            Add<WizardListElementStorage>(WizardStringConstants.StorageLocal, h.GetLocalStorage, h.SetLocalStorage, v.ValidateLocalStorage);
            Add(WizardStringConstants.EndPointNameLocal, typeof(string), h.GetLocalTarget, null, null);
            Add(WizardStringConstants.EndPointNamePartner, typeof(WizardListElementTarget), h.GetRemotePartner, h.SetRemotePartner, v.ValidateRemoteTarget, h.GetRemotePartnerList);
            Add(WizardStringConstants.EndPointImageLocal, typeof(object), h.GetLocalTargetImage, null, null);
            Add(WizardStringConstants.EndPointImagePartner, typeof(object), h.GetRemoteTargetImage, null, null);
            Add(WizardStringConstants.ConnLineImage, typeof(object), h.GetConnLineImage, null, null);
            Add(WizardStringConstants.InterfaceListLocal, typeof(WizardListElementInterface), h.GetLocalInterface, h.SetLocalInterface, v.ValidateLocalInterfaceModule, h.GetLocalInterfaceList);
            Add(WizardStringConstants.InterfaceListPartner, typeof(WizardListElementInterface), h.GetRemoteInterface, h.SetRemoteInterface, v.ValidateRemoteInterfaceModule, h.GetRemoteInterfaceList);
            Add(WizardStringConstants.ConnSubnetImageLocal, typeof(object), h.GetLocalSubnetImage, null, null);
            Add(WizardStringConstants.ConnSubnetLocal, typeof(string), h.GetLocalSubnet, null, v.ValidateLocalSubnet);
            Add(WizardStringConstants.SubnetImagePartner, typeof(object), h.GetRemoteSubnetImage, null, null);
            Add(WizardStringConstants.ConnSubnetPartner, typeof(string), h.GetRemoteSubnet, null, v.ValidateRemoteSubnet);
            Add(WizardStringConstants.ConnAddressLocal, typeof(string), h.GetLocalAddress, null, v.ValidateLocalAddress);
            Add(WizardStringConstants.ConnAddressPartner, typeof(string), h.GetRemoteAddress, h.SetRemoteAddress, v.ValidateRemoteAddress);
            Add(WizardStringConstants.ProtocolType, typeof(object), h.GetProtocolType, h.SetProtocolType, v.ValidateProtocolType);
            Add(WizardStringConstants.ConnectionIDLocal, typeof(string), h.GetConnectionIdLocal, h.SetConnectionIdLocal, v.ValidateConnectionIdDec_Local);
            Add(WizardStringConstants.ConnectionIDPartner, typeof(string), h.GetConnectionIdRemote, h.SetConnectionIdRemote, v.ValidateConnectionIdDec_Remote);
            Add(WizardStringConstants.StoragePartner, typeof(string), h.GetRemoteStorage, h.SetRemoteStorage, v.ValidateRemoteStorage);
            Add(WizardStringConstants.ActiveConnection, typeof(object), h.GetActiveEstablishment, h.SetActiveEstablishment, null);
            Add(WizardStringConstants.LocalPort, typeof(string), h.GetLocalPort, h.SetLocalPort, v.ValidateLocalPortNumber);
            Add(WizardStringConstants.RemotePort, typeof(string), h.GetRemotePort, h.SetRemotePort, v.ValidateRemotePortNumber);
            Add(WizardStringConstants.LocalTsapAsc, typeof(string), h.GetLocalTsapAsc, h.SetLocalTsapAsc, v.ValidateAsciiTsapLocal);
            Add(WizardStringConstants.RemoteTsapAsc, typeof(object), h.GetRemoteTsapAsc, h.SetRemoteTsapAsc, v.ValidateAsciiTsapRemote);
            Add(WizardStringConstants.LocalTsapId, typeof(object), h.GetLocalTsapId, h.SetLocalTsapId, v.ValidateTsapIdLocal);
            Add(WizardStringConstants.RemoteTsapId, typeof(object), h.GetRemoteTsapId, h.SetRemoteTsapId, v.ValidateTsapIdRemote);
            Add(WizardStringConstants.MuNoteWarningIcon, typeof(object), h.GetMuNoteWarningIcon, null, null);
            Add(WizardStringConstants.UseClusterIp, typeof(object), h.GetUseClusterIp, h.SetUseClusterIp, null);
            Add(WizardStringConstants.UseClusterIpRemote, typeof(object), h.GetUseClusterIpRemote, h.SetUseClusterIpRemote, null);
        }

        /// <summary>Adds an adapter; one of a list value (partner, interface) offers the handler's list as its standard values, as the page's box shows them.</summary>
        private void Add(string name, Type type, AdapterWizardGetHandler<object> getter, AdapterWizardSetHandler<object> setter, SecondLevelValidation validation, Func<System.ComponentModel.ITypeDescriptorContext, System.ComponentModel.TypeConverter.StandardValuesCollection> list = null)
        {
            var adapter = new WizardPropertyAdapterBase<object>(WizardService, name, type, setter == null, getter, setter, validation, list == null ? null : new ListConverter(list));
            adapter.SetOnlineService(EditorSupport.WizardOnlineService);
            PropertyAdapterContainer[name] = adapter;
        }

        private void Add<T>(string name, AdapterWizardGetHandler<T> getter, AdapterWizardSetHandler<T> setter, SecondLevelValidation validation)
        {
            var adapter = new WizardPropertyAdapterBase<T>(WizardService, name, typeof(T), setter == null, getter, setter, validation);
            adapter.SetOnlineService(EditorSupport.WizardOnlineService);
            PropertyAdapterContainer[name] = adapter;
        }

        /// <summary>The converter of a list adapter: its standard values are the entries the handler lists.</summary>
        private class ListConverter : System.ComponentModel.TypeConverter
        {
            private readonly Func<System.ComponentModel.ITypeDescriptorContext, StandardValuesCollection> m_List;

            public ListConverter(Func<System.ComponentModel.ITypeDescriptorContext, StandardValuesCollection> list)
            {
                m_List = list;
            }

            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) => true;

            public override StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) => m_List(context);
        }

        #endregion

        #region Helpers

        /// <summary>True when the controller of the connector is an unspecified CPU (its sub type ends in ".Unspecific").</summary>
        protected bool IsUnspecificCpu(ICoreObject connector)
        {
            ICoreObject target = connector?.GetTarget();
            string subType = target == null ? null : WizardUtilities.GetSubTypeAsString(target);
            return subType != null && subType.EndsWith(".Unspecific", StringComparison.Ordinal);
        }

        /// <summary>The property-page layout file, read relative to the program folder; an empty document when it is absent.</summary>
        protected SecureXmlDocument GetXmlResource(string xmlPath)
        {
            var document = new SecureXmlDocument();
            if (string.IsNullOrEmpty(xmlPath))
            {
                return document;
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlPath.Replace('\\', Path.DirectorySeparatorChar).TrimStart('.', Path.DirectorySeparatorChar));
            if (File.Exists(path))
            {
                document.Load(path);
            }
            return document;
        }

        /// <summary>The control of the given name on the editor support's property view.</summary>
        internal Control GetControl(string controlName)
        {
            Control view = EditorSupport?.PropertyViewControl;
            return view?.Controls.Find(controlName, true).FirstOrDefault();
        }

        /// <summary>The DB of the given number (or name) of a controller.</summary>
        internal static ICoreObject FindBlock(ICoreObject target, IBlockService blockService, string blockName, string blockNumberText)
        {
            int blockNumber;
            if (target == null || blockService == null || !int.TryParse(blockNumberText, out blockNumber))
            {
                return null;
            }
            ICoreObject[] blocks = blockService.FindBlockByAddress(target, BlockClass.DB, blockNumber);
            return blocks?.FirstOrDefault(b => string.IsNullOrEmpty(blockName) || b.Name == blockName);
        }

        /// <summary>Reacts on a change of the online state of the controller.</summary>
        internal virtual void HandleOnlineEvent(object sender, OnlineStateChangedEventArgs e)
        {
        }

        /// <summary>Removes the block event handlers installed by <see cref="Initialize"/>.</summary>
        internal virtual void Unregister()
        {
            if (WizardService?.BlockService != null && WizardService.LocalUdt != null)
            {
                WizardService.BlockService.RemoveBlockEventHandler(WizardService.LocalUdt.GetTarget());
            }
            InitCalled = false;
        }

        #endregion

        #region ICommandTarget

        public virtual bool IsResponsible(ICommand command)
        {
            return command != null && command.CommandID == WizardSystemCommands.UpdateDbData;
        }

        public bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            return IsResponsible(command);
        }

        public virtual CommandResult Execute(ICommand command)
        {
            if (!IsResponsible(command))
            {
                return new CommandResult(CommandReturnCodes.OK_NotHandled);
            }
            UpdateDbData();
            return new CommandResult(CommandReturnCodes.OK_Handled);
        }

        public TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            return TargetUndoBehavior.StartNew;
        }

        public string CreateMacro(ICommand command)
        {
            return null;
        }

        public void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            WizardCommandUtilities.GetUndoDescription(command, out simpleDescription, out detailedDescription, out tooltipText);
        }

        #endregion

        #region IDlc

        bool IDlc.Attach(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            return true;
        }

        void IDlc.PostAttach()
        {
        }

        void IDlc.PreDetach()
        {
        }

        void IDlc.Detach()
        {
            Dispose();
        }

        PreDetachResults IDlc.CanUnload => PreDetachResults.CanUnload;

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            var clone = (IDlc)Activator.CreateInstance(GetType(), true);
            clone.Attach(workingContext);
            return clone;
        }

        string IDlc.ClassName => GetType().FullName;

        IWorkingContext IDlc.WorkingContext => m_WorkingContext;

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_Disposed || !disposing)
            {
                return;
            }
            m_Disposed = true;
            Unregister();
            m_SecondLevelValidation?.Dispose();
            m_PropertyAdapterHandler?.Dispose();
            PropertyAdapterContainer.Clear();
        }

        #endregion
    }
}
