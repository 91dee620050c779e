/*
 * Decides, for a connection-configuration wizard, which property adapters are read-only, visible
 * or validated, and tells each adapter to refresh after the change. It reads the shared state on
 * the ITService passed in: the remote target and its target type, the local and remote UDTs, the
 * editor's data container and configuration mode, and the adapter dictionary. Most adapters have a
 * pair of methods: a parameterless one looks the adapter up by its property key and skips it if
 * absent, and an overload applies the rules. UpdateUiPropertiesGeneral and
 * RefreshProtocolTypeDependencies run many of these in a fixed order, and SetSections shows or
 * hides the address-detail sections for the chosen protocol.
 */
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using System;
using System.Collections.Generic;
using System.Text;
namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    internal class WizardPropertyAdapterUtilities
    {
        /// <summary>
        /// Looks an adapter up by property key in the service's base container. It yields null when
        /// there is no service or container, when the key is absent, or when the stored adapter is
        /// not an IWizardPropertyAdapterBase, so callers must check for null.
        /// </summary>
        internal IWizardPropertyAdapterBase this[string adapterName] => Service?.BasePropertyContainer != null && Service.BasePropertyContainer.TryGetValue(adapterName, out var adapter) ? adapter as IWizardPropertyAdapterBase : null;
        /// <summary>
        /// One-shot flag for SetSections: the value "Update" forces the sections to be applied
        /// again even when the protocol has not changed, and SetSections clears it.
        /// </summary>
        internal string SectionChanging { get; set; }
        internal ITService Service { get; set; }
        /// <summary>
        /// Last protocol whose sections were applied; SetSections compares against it to skip
        /// repeated work.
        /// </summary>
        protected WizardConnectionType CurrentProtocol { get; set; }
        internal WizardPropertyAdapterUtilities(ITService service)
        {
            // Starting at Unknown means the first SetSections call with TCP, UDP or ISOonTCP
            // always applies the sections. A first call with Unknown returns early unless
            // SectionChanging is "Update".
            CurrentProtocol = WizardConnectionType.Unknown;
            SectionChanging = string.Empty;
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            Service = service;
        }
        /// <summary>
        /// Shows the remote target image only when a remote target type other than Nullable is set.
        /// Service.RemoteTarget must not be null here. Both Refresh overloads are called so the
        /// Browsable change is pushed out.
        /// </summary>
        internal void UpdateUiPropertiesRemoteTargetImageAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter == null)
            {
                return;
            }
            adapter.Browsable = Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable;
            adapter.Refresh(PropertyChangedReason.Browsable, true);
            adapter.Refresh(PropertyChangedReason.Browsable);
        }
        /// <summary>
        /// Works only on the two interface-list adapters: the local list is checked against the
        /// local target and the partner list against the remote target. Any other property name
        /// leaves coreObject null, which makes the adapter read-only.
        /// </summary>
        protected virtual void UpdateUiPropertiesInterfaceAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter == null)
            {
                return;
            }
            ICoreObject coreObject = null;
            if (adapter.PropertyName == "TechFunc.InterfaceListLocal")
            {
                coreObject = Service.EditorSupport.DataContainer.LocalTarget;
            }
            if (adapter.PropertyName == "TechFunc.InterfaceListPartner")
            {
                coreObject = Service.RemoteTarget.Target;
            }
            if (coreObject == null)
            {
                adapter.ReadOnlyInternal = true;
                return;
            }
            // A 1200-base CPU without type-safe DBs locks the list, whatever the target type.
            if (WizardUtilities.IsCpuTypeBase1200(coreObject) && !WizardUtilities.CpuSupportsTypeSafeDBs(coreObject))
            {
                adapter.ReadOnlyInternal = true;
            }
            else
            {
                switch (Service.RemoteTarget.TargetType)
                {
                    case WizardControllerTargetType.Nullable:
                        adapter.ReadOnlyInternal = true;
                        break;
                    // For unspecific and broadcast partners only the local interface list stays
                    // editable; the partner list is locked.
                    case WizardControllerTargetType.Unspecific:
                    case WizardControllerTargetType.Broadcast:
                        adapter.ReadOnlyInternal = (adapter.PropertyName != "TechFunc.InterfaceListLocal");
                        break;
                    case WizardControllerTargetType.Multicast:
                        // In configured-connection mode with no local data object there is nothing
                        // to edit yet, so both lists lock. Otherwise the rule matches the
                        // unspecific case.
                        if (Service.EditorSupport.DataContainer.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection && Service.EditorSupport.DataContainer.DataObjectLocal == null)
                        {
                            adapter.ReadOnlyInternal = true;
                        }
                        else
                        {
                            adapter.ReadOnlyInternal = (adapter.PropertyName != "TechFunc.InterfaceListLocal");
                        }
                        break;
                    // Any other target type, such as a specific partner, leaves both lists
                    // editable.
                    default:
                        adapter.ReadOnlyInternal = false;
                        break;
                }
            }
            // Rebuilds the property description so the grid picks up the new read-only state.
            adapter.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
        }
        internal void RefreshLocalAddressAdapter(IWizardPropertyAdapterBase adapter)
        {
            adapter?.Refresh(PropertyChangedReason.AllChanges);
        }
        /// <summary>
        /// Sets read-only from ShouldRemoteAddressAdapterBeReadOnly, then calls both Refresh
        /// overloads with AllChanges.
        /// </summary>
        internal virtual void UpdateUiPropertiesRemoteAddressAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter == null)
            {
                return;
            }
            adapter.ReadOnlyInternal = ShouldRemoteAddressAdapterBeReadOnly();
            adapter.Refresh(PropertyChangedReason.AllChanges, true);
            adapter.Refresh(PropertyChangedReason.AllChanges);
        }
        internal void UpdateUiPropertiesRemoteAddressAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ConnAddressPartner"];
            if (adapter != null)
            {
                UpdateUiPropertiesRemoteAddressAdapter(adapter);
            }
        }
        /// <summary>
        /// Returns true (read-only) when there is no remote target or the local UDT DB does not
        /// exist. The rules then depend on whether the editor is TCON_Support.
        /// </summary>
        internal bool ShouldRemoteAddressAdapterBeReadOnly()
        {
            if (Service.RemoteTarget == null || !Service.LocalUdtDBExists())
            {
                return true;
            }
            // With TCON_Support, Nullable, Broadcast and any unlisted type are read-only,
            // Multicast is editable, and Unspecific is read-only only for UDP. For example, an
            // unspecific partner with TCP selected gives false, so the address can be edited.
            if (Service.EditorSupport is TCON_Support)
            {
                switch (Service.RemoteTarget.TargetType)
                {
                    case WizardControllerTargetType.Nullable:
                        break;
                    case WizardControllerTargetType.Unspecific:
                        return Service.ConnectorService.PropertyAdapterHandler.AdapterSelectedConnType == WizardConnectionType.UDP;
                    case WizardControllerTargetType.Broadcast:
                        break;
                    case WizardControllerTargetType.Multicast:
                        return false;
                    default:
                        return true;
                }
                return true;
            }
            // Without TCON_Support, only unspecific and multicast partners leave the remote
            // address editable.
            switch (Service.RemoteTarget.TargetType)
            {
                default:
                    return true;
                case WizardControllerTargetType.Unspecific:
                case WizardControllerTargetType.Multicast:
                    return false;
            }
        }
        internal void UpdateUiPropertiesProtocolTypeAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ProtocolType"];
            if (adapter != null)
            {
                UpdateUiPropertiesProtocolTypeAdapter(adapter);
            }
        }
        /// <summary>
        /// Sets read-only from ShouldProtocolTypeAdapterBeReadOnly and refreshes only through the
        /// two-argument overload.
        /// </summary>
        internal virtual void UpdateUiPropertiesProtocolTypeAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = ShouldProtocolTypeAdapterBeReadOnly();
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        /// <summary>
        /// In configured-connection mode the protocol type stays editable regardless of the target.
        /// With a set target type it is editable only once a local UDT exists. With a Nullable
        /// target it is read-only.
        /// </summary>
        internal bool ShouldProtocolTypeAdapterBeReadOnly()
        {
            if (Service.EditorSupport.DataContainer.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                return false;
            }
            if (Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable)
            {
                return Service.LocalUdt == null;
            }
            return true;
        }
        /// <summary>
        /// Calls go through Service.AdapterUtilities rather than this instance, so overrides on
        /// that instance apply. Sections are set first, then the protocol's address fields: TSAPs
        /// for ISOonTCP, ports for TCP and UDP, nothing for other types.
        /// </summary>
        internal void RefreshProtocolTypeDependencies(WizardConnectionType connectionType)
        {
            Service.AdapterUtilities.SetSections(connectionType);
            switch (connectionType)
            {
                case WizardConnectionType.ISOonTCP:
                    Service.AdapterUtilities.RefreshLocalTsap();
                    Service.AdapterUtilities.RefreshRemoteTsap();
                    break;
                case WizardConnectionType.TCP:
                    Service.AdapterUtilities.UpdateUiPropertiesLocalPortAdapter();
                    Service.AdapterUtilities.UpdateUiPropertiesRemotePortAdapter();
                    break;
                case WizardConnectionType.UDP:
                    Service.AdapterUtilities.UpdateUiPropertiesLocalPortAdapter();
                    Service.AdapterUtilities.UpdateUiPropertiesRemotePortAdapter();
                    break;
            }
            // Connection IDs, remote address and remote storage are updated for every protocol,
            // after the protocol-specific fields.
            Service.AdapterUtilities.UpdateUiPropertiesLocalConnIdAdapter();
            Service.AdapterUtilities.UpdateUiPropertiesRemoteConnIdAdapter();
            Service.AdapterUtilities.UpdateUiPropertiesRemoteAddressAdapter();
            Service.AdapterUtilities.UpdateUiPropertiesRemoteStorageAdapter();
        }
        internal virtual void UpdateUiPropertiesUseClusterIpAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.UseClusterIp"];
            if (adapter != null)
            {
                UpdateUiPropertiesUseClusterIpAdapter(adapter);
            }
        }
        /// <summary>
        /// Only refreshes; the cluster IP adapter's read-only state is not changed here.
        /// </summary>
        internal virtual void UpdateUiPropertiesUseClusterIpAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.Refresh(PropertyChangedReason.AllChanges);
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        internal virtual void UpdateUiPropertiesUseClusterIpRemoteAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.UseClusterIpRemote"];
            if (adapter != null)
            {
                UpdateUiPropertiesUseClusterIpRemoteAdapter(adapter);
            }
        }
        internal virtual void UpdateUiPropertiesUseClusterIpRemoteAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.Refresh(PropertyChangedReason.AllChanges);
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        internal virtual void UpdateUiPropertiesConfigurationModeAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ConfigurationMode"];
            if (adapter != null)
            {
                UpdateUiPropertiesConfigurationModeAdapter(adapter);
            }
        }
        /// <summary>
        /// Sets read-only from ShouldConfigurationModeAdapterBeReadOnly, then calls both Refresh
        /// overloads.
        /// </summary>
        internal virtual void UpdateUiPropertiesConfigurationModeAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = ShouldConfigurationModeAdapterBeReadOnly();
                adapter.Refresh(PropertyChangedReason.AllChanges);
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        /// <summary>
        /// The mode can be chosen only when both programmed and configured connections are
        /// supported. For example, a remote H CPU turns configured support off, so this returns
        /// true and the adapter locks.
        /// </summary>
        internal bool ShouldConfigurationModeAdapterBeReadOnly()
        {
            if (Service.RemoteTarget == null || Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable)
            {
                return true;
            }
            CheckConfigurationModeSupport(out var supportsProgrammedConnections, out var supportsConfiguredConnections);
            if (supportsProgrammedConnections)
            {
                return !supportsConfiguredConnections;
            }
            return true;
        }
        /// <summary>
        /// Starts with programmed connections allowed and configured ones as the local CPU supports
        /// them, then narrows both by interface and partner. The checks run in order, so a later
        /// assignment overrides an earlier one.
        /// </summary>
        internal void CheckConfigurationModeSupport(out bool supportsProgrammedConnections, out bool supportsConfiguredConnections)
        {
            supportsProgrammedConnections = true;
            supportsConfiguredConnections = WizardUtilities.CpuSupportsConfiguredConnections(Service.EditorSupport.DataContainer.LocalTarget);
            WizardListElementInterface localInterface = Service.ConnectorService.PropertyAdapterHandler.LocalInterface;
            // A local RTF interface rules out configured connections, and programmed ones too
            // unless the partner is unspecific.
            if (localInterface != null && WizardUtilities.GetNodeType(localInterface.Node) == (int)WizardListElementType.InterfaceRTF)
            {
                supportsConfiguredConnections = false;
                if (Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific)
                {
                    supportsProgrammedConnections = false;
                }
            }
            if (Service.RemoteTarget != null && Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable)
            {
                // A remote 1200-base CPU or H CPU cannot take part in configured connections.
                if (Service.RemoteTarget != null && WizardUtilities.IsCpuTypeBase1200(Service.RemoteTarget.Target))
                {
                    supportsConfiguredConnections = false;
                }
                if (Service.RemoteTarget != null && WizardUtilities.IsHCpu(Service.RemoteTarget.Target))
                {
                    supportsConfiguredConnections = false;
                }
                if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast)
                {
                    supportsProgrammedConnections = false;
                }
                // For multicast, programmed support is taken from the local CPU's native
                // interface. This overwrites a false set by the RTF check above.
                if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
                {
                    supportsProgrammedConnections = WizardUtilities.CpuNativeInterfaceSupportsProgrammedMulticast(Service.EditorSupport.DataContainer.LocalTarget);
                }
            }
        }
        /// <summary>
        /// Hook called at the end of UpdateUiPropertiesGeneral; it does nothing in this class.
        /// </summary>
        internal virtual void SetConnectionTypeSections()
        {
        }
        /// <summary>
        /// Builds a TSAP ID from the configured default by putting the target's rack/slot byte, as
        /// two hex digits, into the second dot-separated field. For example, a rack slot byte of 33
        /// makes field 1 "21". The default comes back unchanged when there is no target or the
        /// default does not split into exactly 12 fields.
        /// </summary>
        internal string GetClassicTSAPID(ICoreObject tsapTarget)
        {
            string defaultTsapId = Service.SettingsService.DefaultTsapId;
            if (tsapTarget == null)
            {
                return defaultTsapId;
            }
            string[] tsapFields = defaultTsapId.Split(new char[1] { '.' });
            if (tsapFields.Length != 12)
            {
                return defaultTsapId;
            }
            byte rackSlot = Service.Utilities.GetRackSlot(tsapTarget);
            tsapFields[1] = $"{rackSlot:X2}";
            StringBuilder stringBuilder = new StringBuilder(47);
            // Rejoins the fields with dots, so every other field keeps its default text.
            foreach (string value in tsapFields)
            {
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(".");
                }
                stringBuilder.Append(value);
            }
            return stringBuilder.ToString();
        }
        internal virtual void DependenciesProtocolType()
        {
        }
        internal virtual void DependenciesProtocolTypeInvalidateOnly()
        {
        }
        internal void UpdateUiPropertiesLocalConnIdAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ID"];
            if (adapter != null)
            {
                UpdateUiPropertiesLocalConnIdAdapter(adapter);
            }
        }
        /// <summary>
        /// The local connection ID is editable only with a set target type and an existing local
        /// UDT. Both Refresh overloads follow.
        /// </summary>
        internal virtual void UpdateUiPropertiesLocalConnIdAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable || Service.LocalUdt == null;
                adapter.Refresh(PropertyChangedReason.AllChanges);
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        internal virtual void DependenciesLocalConnId()
        {
        }
        internal void UpdateUiPropertiesRemoteConnIdAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ConnectionIDPartner"];
            if (adapter != null)
            {
                UpdateUiPropertiesRemoteConnIdAdapter(adapter);
            }
        }
        /// <summary>
        /// No null check: only the parameterless wrapper guards against a missing adapter.
        /// Unspecific, broadcast and multicast partners hide the field and leave its read-only
        /// state and description untouched.
        /// </summary>
        internal virtual void UpdateUiPropertiesRemoteConnIdAdapter(IWizardPropertyAdapterBase adapter)
        {
            switch (Service.RemoteTarget.TargetType)
            {
                // Nullable keeps the field visible but locked, without a refresh.
                case WizardControllerTargetType.Nullable:
                    adapter.Browsable = true;
                    adapter.ReadOnlyInternal = true;
                    break;
                case WizardControllerTargetType.Unspecific:
                case WizardControllerTargetType.Broadcast:
                case WizardControllerTargetType.Multicast:
                    adapter.Browsable = false;
                    break;
                // For a specific partner, the field is editable once a remote UDT exists, and its
                // description is rebuilt through both overloads.
                default:
                    adapter.Browsable = true;
                    adapter.ReadOnlyInternal = (Service.RemoteUdt == null);
                    adapter.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
                    adapter.Refresh(PropertyChangedReason.PropertyDescriptionRebuild, true);
                    break;
            }
        }
        internal void UpdateUiPropertiesActiveEstablishmentAdapter()
        {
            IWizardPropertyAdapterBase adapter = this["TechFunc.ActiveConnection"];
            if (adapter != null)
            {
                UpdateUiPropertiesActiveEstablishmentAdapter(adapter);
            }
        }
        /// <summary>
        /// Active establishment can be chosen only for a specific or unspecific partner with an
        /// existing local UDT. Nullable, broadcast and multicast lock it.
        /// </summary>
        internal virtual void UpdateUiPropertiesActiveEstablishmentAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                if (Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable && Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast && Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast && Service.LocalUdt != null)
                {
                    adapter.ReadOnlyInternal = false;
                }
                else
                {
                    adapter.ReadOnlyInternal = true;
                }
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
                adapter.Refresh(PropertyChangedReason.AllChanges);
            }
        }
        internal virtual void DependenciesActiveEstablishment()
        {
        }
        /// <summary>
        /// Only refreshes the local storage adapter; it changes no read-only or visibility flag.
        /// </summary>
        internal void UpdateUiPropertiesLocalStorageAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (Service != null && adapter != null)
            {
                adapter.Refresh(PropertyChangedReason.AllChanges);
                adapter.Refresh(PropertyChangedReason.AllChanges, true);
            }
        }
        /// <summary>
        /// Looks the adapter up through Service.GetDictionaryPropertyAdapter rather than this
        /// class's indexer.
        /// </summary>
        internal void UpdateUiPropertiesRemoteStorageAdapter()
        {
            IWizardPropertyAdapterBase wizardPropertyAdapterBase = Service.GetDictionaryPropertyAdapter("TechFunc.StoragePartner");
            if (wizardPropertyAdapterBase != null)
            {
                UpdateUiPropertiesRemoteStorageAdapter(wizardPropertyAdapterBase);
            }
        }
        /// <summary>
        /// A configured connection hides and locks remote storage. This applies either when the
        /// local data object's DB data is TCON_Configured, or when there is no local data object
        /// and configured mode is selected. Only otherwise do the target-type rules below apply.
        /// </summary>
        internal virtual void UpdateUiPropertiesRemoteStorageAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter == null)
            {
                return;
            }
            IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;
            if (dataContainer.DataObjectLocal != null)
            {
                if (dataContainer.DataObjectLocal.DataManager.DbData is TCON_Configured)
                {
                    adapter.Browsable = false;
                    adapter.ReadOnlyInternal = true;
                    return;
                }
            }
            else if (dataContainer.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                adapter.Browsable = false;
                adapter.ReadOnlyInternal = true;
                return;
            }
            switch (Service.RemoteTarget.TargetType)
            {
                case WizardControllerTargetType.Nullable:
                    adapter.Browsable = true;
                    adapter.ReadOnlyInternal = true;
                    break;
                case WizardControllerTargetType.Unspecific:
                case WizardControllerTargetType.Broadcast:
                case WizardControllerTargetType.Multicast:
                    adapter.Browsable = false;
                    break;
                // For a specific partner, storage is editable only with a local data object;
                // reaching here without one means configured mode is not selected.
                default:
                    adapter.Browsable = true;
                    adapter.ReadOnlyInternal = (dataContainer.DataObjectLocal == null);
                    adapter.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
                    adapter.Refresh(PropertyChangedReason.PropertyDescriptionRebuild, true);
                    break;
            }
        }
        /// <summary>
        /// Runs the general refresh first, then refreshes the local storage adapter stored under
        /// "TechFunc.CONNECT".
        /// </summary>
        internal void UpdateUiPropertiesUDTDependentAdapters()
        {
            UpdateUiPropertiesGeneral();
            IWizardPropertyAdapterBase dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.CONNECT");
            UpdateUiPropertiesLocalStorageAdapter(dictionaryPropertyAdapter);
        }
        /// <summary>
        /// Brings every partner-dependent adapter up to date in one pass. Interface, subnet,
        /// address, protocol, connection ID, storage, active establishment, port and TSAP adapters
        /// are refreshed in that order, and SetConnectionTypeSections runs last. Adapters fetched
        /// here for a direct Refresh call are used without a null check, so they must exist in the
        /// dictionary.
        /// </summary>
        internal virtual void UpdateUiPropertiesGeneral()
        {
            IWizardPropertyAdapterBase dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner");
            UpdateUiPropertiesInterfaceAdapter(dictionaryPropertyAdapter);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.SubnetImagePartner");
            dictionaryPropertyAdapter.Refresh(PropertyChangedReason.Controls);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnSubnetPartner");
            dictionaryPropertyAdapter.Refresh(PropertyChangedReason.Controls);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal");
            RefreshLocalAddressAdapter(dictionaryPropertyAdapter);
            UpdateUiPropertiesRemoteAddressAdapter();
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnLineImage");
            dictionaryPropertyAdapter.Refresh(PropertyChangedReason.Controls);
            UpdateUiPropertiesProtocolTypeAdapter();
            UpdateUiPropertiesLocalConnIdAdapter();
            UpdateUiPropertiesRemoteConnIdAdapter();
            UpdateUiPropertiesRemoteStorageAdapter();
            UpdateUiPropertiesActiveEstablishmentAdapter();
            UpdateUiPropertiesLocalPortAdapter();
            UpdateUiPropertiesRemotePortAdapter();
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapAsc");
            UpdateUiPropertiesTsapAdapter(dictionaryPropertyAdapter);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapId");
            UpdateUiPropertiesTsapAdapter(dictionaryPropertyAdapter);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapAsc");
            UpdateUiPropertiesTsapAdapter(dictionaryPropertyAdapter);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapId");
            UpdateUiPropertiesTsapAdapter(dictionaryPropertyAdapter);
            dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnSubnetLocal");
            dictionaryPropertyAdapter.Refresh(PropertyChangedReason.Controls);
            SetConnectionTypeSections();
        }
        /// <summary>
        /// Does nothing when the editor has no property view control. An unchanged protocol is
        /// skipped unless SectionChanging is "Update", and "Update" is cleared whenever it is seen.
        /// TCP and UDP show the TCP address section, ISOonTCP shows its own, and any other type
        /// hides both.
        /// </summary>
        public virtual void SetSections(WizardConnectionType wizardConnectionType)
        {
            if (Service.EditorSupport?.PropertyViewControl == null)
            {
                return;
            }
            if (CurrentProtocol == wizardConnectionType)
            {
                if (!(SectionChanging == "Update"))
                {
                    return;
                }
                SectionChanging = string.Empty;
            }
            else if (SectionChanging == "Update")
            {
                SectionChanging = string.Empty;
            }
            CurrentProtocol = wizardConnectionType;
            switch (wizardConnectionType)
            {
                case WizardConnectionType.TCP:
                case WizardConnectionType.UDP:
                    SetSectionVisibility(value: true, "AddressDetailsTCP");
                    SetSectionVisibility(value: false, "AddressDetailsISOonTCP");
                    break;
                case WizardConnectionType.ISOonTCP:
                    SetSectionVisibility(value: false, "AddressDetailsTCP");
                    SetSectionVisibility(value: true, "AddressDetailsISOonTCP");
                    break;
                default:
                    SetSectionVisibility(value: false, "AddressDetailsTCP");
                    SetSectionVisibility(value: false, "AddressDetailsISOonTCP");
                    break;
            }
            // The note labels follow IsMuLocalSession on every applied change, not only when the
            // protocol changes.
            SetSectionMuLocalSessionVisibility();
            CurrentProtocol = wizardConnectionType;
        }
        protected void SetSectionMuLocalSessionVisibility()
        {
            SetSectionVisibility(Service.EditorSupport.IsMuLocalSession, "Note_label");
            SetSectionVisibility(Service.EditorSupport.IsMuLocalSession, "Note_labelInOverview");
        }
        /// <summary>
        /// Besides showing or hiding the named section, it sets IgnoreValidation on that section's
        /// adapters to the opposite of value, so fields in a hidden section are not validated. Each
        /// adapter that is present must implement IValidationPropertyAdapter, or the cast throws
        /// InvalidCastException. Unknown section names only toggle visibility.
        /// </summary>
        protected void SetSectionVisibility(bool value, string sectionName)
        {
            Dictionary<string, IPropertyAdapter> basePropertyContainer = Service.BasePropertyContainer;
            switch (sectionName)
            {
                case "AddressDetailsTCP":
                    if (basePropertyContainer.ContainsKey("TechFunc.LocalPort"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.LocalPort"]).IgnoreValidation = !value;
                    }
                    if (basePropertyContainer.ContainsKey("TechFunc.RemotePort"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.RemotePort"]).IgnoreValidation = !value;
                    }
                    break;
                case "AddressDetailsISOonTCP":
                    if (basePropertyContainer.ContainsKey("TechFunc.LocalTsapAsc"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.LocalTsapAsc"]).IgnoreValidation = !value;
                    }
                    if (basePropertyContainer.ContainsKey("TechFunc.LocalTsapId"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.LocalTsapId"]).IgnoreValidation = !value;
                    }
                    if (basePropertyContainer.ContainsKey("TechFunc.RemoteTsapAsc"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.RemoteTsapAsc"]).IgnoreValidation = !value;
                    }
                    if (basePropertyContainer.ContainsKey("TechFunc.RemoteTsapId"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.RemoteTsapId"]).IgnoreValidation = !value;
                    }
                    break;
                // The FDL section is handled here, although SetSections in this class never passes
                // it.
                case "AddressDetailsFDL":
                    if (basePropertyContainer.ContainsKey("TechFunc.LocalLSAP"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.LocalLSAP"]).IgnoreValidation = !value;
                    }
                    if (basePropertyContainer.ContainsKey("TechFunc.RemoteLSAP"))
                    {
                        ((IValidationPropertyAdapter)basePropertyContainer["TechFunc.RemoteLSAP"]).IgnoreValidation = !value;
                    }
                    break;
            }
            Service.EditorSupport.PropertyViewControl.SetVisible(value, sectionName);
        }
        /// <summary>
        /// Sets only the read-only flag, with no refresh; RefreshLocalPort rebuilds the description
        /// separately.
        /// </summary>
        internal void UpdateUiPropertiesLocalPortAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = !ShouldLocalPortAdapterBeEnabled();
            }
        }
        internal void UpdateUiPropertiesLocalPortAdapter()
        {
            IWizardPropertyAdapterBase dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.LocalPort");
            UpdateUiPropertiesLocalPortAdapter(dictionaryPropertyAdapter);
        }
        /// <summary>
        /// The base returns false, so port adapters are set read-only unless a subclass overrides
        /// this.
        /// </summary>
        internal virtual bool ShouldLocalPortAdapterBeEnabled()
        {
            return false;
        }
        internal void RefreshLocalPort()
        {
            Service.GetDictionaryPropertyAdapter("TechFunc.LocalPort")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
        }
        internal void UpdateUiPropertiesRemotePortAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = !ShouldRemotePortAdapterBeEnabled();
            }
        }
        internal void UpdateUiPropertiesRemotePortAdapter()
        {
            IWizardPropertyAdapterBase dictionaryPropertyAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.RemotePort");
            UpdateUiPropertiesRemotePortAdapter(dictionaryPropertyAdapter);
        }
        /// <summary>
        /// The base returns false, so the remote port stays read-only unless overridden.
        /// </summary>
        internal virtual bool ShouldRemotePortAdapterBeEnabled()
        {
            return false;
        }
        internal void RefreshRemotePort()
        {
            Service.GetDictionaryPropertyAdapter("TechFunc.RemotePort")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
        }
        /// <summary>
        /// Rebuilds both TSAP forms of the local side, the ASCII one and the ID, skipping any that
        /// is absent.
        /// </summary>
        internal void RefreshLocalTsap()
        {
            Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapAsc")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
            Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapId")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
        }
        internal void RefreshRemoteTsap()
        {
            Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapAsc")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
            Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapId")?.Refresh(PropertyChangedReason.PropertyDescriptionRebuild);
        }
        /// <summary>
        /// Sets only the read-only flag, with no refresh: TSAP fields lock without a set target
        /// type or a local UDT.
        /// </summary>
        internal virtual void UpdateUiPropertiesTsapAdapter(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != null)
            {
                adapter.ReadOnlyInternal = Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable || Service.LocalUdt == null;
            }
        }
        /// <summary>
        /// Leaves the adapter untouched when the environment is read-only. The ASCII TSAP locks
        /// when there is no set target type or no local UDT, and also when the read value,
        /// converted to a TSAP ID, contains a control character.
        /// </summary>
        internal virtual void UpdateUiPropertiesTsapAdapterAsc(IWizardPropertyAdapterBase adapter, CoreBlob readVal = null)
        {
            if (adapter == null || (Service.PropertyPageSupport != null && Service.PropertyPageSupport.IsEnvironmentReadOnly))
            {
                return;
            }
            if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable || Service.LocalUdt == null)
            {
                adapter.ReadOnlyInternal = true;
                return;
            }
            string text = string.Empty;
            bool readOnlyInternal = false;
            // Without readVal the text stays empty, so the adapter becomes editable.
            if (readVal != null)
            {
                text = WizardTsapUtilities.ConvertToTsapId(readVal);
            }
            if (!string.IsNullOrEmpty(text))
            {
                readOnlyInternal = WizardTsapUtilities.ContainsControlCharacter(text);
            }
            adapter.ReadOnlyInternal = readOnlyInternal;
        }
    }
}
