/*
 * Decides which connection-wizard property adapters are read-only, browsable or visible. It also
 * writes dependent values into the local data object when the connection type, connection id or
 * active/passive establishment changes. The local data object (DataContainer.DataObjectLocal) is
 * the shared state: it is read by keys such as "connectiontype", "localport" and "remoteport" and
 * written with SetValue. The handler returned by CurrUcPropertyAdapterHandler supplies the
 * configuration mode, addresses and establishment state. Each Dependencies method writes data
 * first, then re-derives adapter states and refreshes them, so the property window always shows
 * values that are already stored. SetSections keeps CurrentProtocol and SectionChanging so it can
 * skip the full visibility pass when the connection type has not changed.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard {
    /// <summary>
    ///     Adapter for the property window.
    /// </summary>
    internal class UCPropertyAdapterUtilities : WizardPropertyAdapterUtilities {
        /// <summary>
        /// Stores the service in the base class; every member below reaches the data container,
        /// remote target and settings through Service.
        /// </summary>
        internal UCPropertyAdapterUtilities(ITService service) : base(service) {}

        /// <summary>
        /// Re-read on each access and cast with "as", so it yields null whenever the decorator
        /// currently holds another handler type; callers in this class and in
        /// UCSecondLevelValidation dereference it without a check.
        /// </summary>
        internal WizardPropertyAdapterHandler CurrUcPropertyAdapterHandler =>
                                                                                                      Service.EditorSupport.
                                                                                                              PropertyAdapterHandlerDecorator.
                                                                                                              PropertyAdapterHandler as WizardPropertyAdapterHandler;


        /// <summary>
        ///     updating the UI interface
        /// </summary>
        protected override void UpdateUiPropertiesInterfaceAdapter(IWizardPropertyAdapterBase adapter) {
            // Chooses the device whose interfaces the list shows: the local target for the local
            // list, the remote target for the partner list. Any other property name, or a missing
            // target, leaves it null and the adapter is locked below.
            ICoreObject interfaceObject2Set = null;
            if (adapter.PropertyName == "TechFunc.InterfaceListLocal") {
                interfaceObject2Set = Service.EditorSupport.DataContainer.LocalTarget;
            }

            if (adapter.PropertyName == "TechFunc.InterfaceListPartner") {
                interfaceObject2Set = Service.RemoteTarget.Target;
            }

            // This early path refreshes but leaves AdapterChanged as it was, unlike the normal
            // path at the end.
            if (interfaceObject2Set == null) {
                adapter.ReadOnlyInternal = true;
                adapter.Refresh();
                return;
            }

            // When IsCpuTypeBase1200 holds for the chosen device and it lacks type-safe DB
            // support, the list is locked whatever the target type is.
            if (WizardUtilities.IsCpuTypeBase1200(interfaceObject2Set) &&
                !WizardUtilities.CpuSupportsTypeSafeDBs(interfaceObject2Set)) {
                adapter.ReadOnlyInternal = true;
                adapter.Refresh();
            }
            else {
                // property read only or not
                switch (Service.RemoteTarget.TargetType) {
                    // A Nullable remote target locks both interface lists.
                    case WizardControllerTargetType.Nullable:
                        adapter.ReadOnlyInternal = true;
                        break;

                    // For Unspecific and Broadcast targets, only the local list stays editable and
                    // the partner list is locked.
                    case WizardControllerTargetType.Unspecific:
                    case WizardControllerTargetType.Broadcast:
                        adapter.ReadOnlyInternal = !(adapter.PropertyName == "TechFunc.InterfaceListLocal");
                        break;

                    case WizardControllerTargetType.Multicast:
                        // For a Multicast target in configured-connection mode with no local data
                        // object yet, both lists are locked. Otherwise it behaves like Broadcast,
                        // with the local list editable and the partner list locked.
                        if (Service.EditorSupport.DataContainer.ConfigurationMode ==
                            WizardConfigurationModeType.UseConfiguredConnection &&
                            Service.EditorSupport.DataContainer.DataObjectLocal == null) {
                            adapter.ReadOnlyInternal = true;
                            break;
                        }
                        adapter.ReadOnlyInternal = !(adapter.PropertyName == "TechFunc.InterfaceListLocal");
                        break;

                    // Any other target type leaves both lists editable.
                    default:
                        adapter.ReadOnlyInternal = false;
                        break;
                }
            }

            // Refresh runs after ReadOnlyInternal is set so the grid shows the new state; clearing
            // AdapterChanged marks the update as consumed.
            adapter.Refresh();
            adapter.AdapterChanged = false;
        }


        internal override void UpdateUiPropertiesProtocolTypeAdapter(IWizardPropertyAdapterBase adapter) {
            // The protocol type is always editable when a concrete remote target and a local UDT
            // exist. Otherwise it is editable only in configured-connection mode; a null or
            // differently typed configuration mode locks it.
            if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable ||
                Service.LocalUdt == null) {
                if (CurrUcPropertyAdapterHandler.GetConfigurationMode(null) is WizardListElementConfigurationMode conn) {
                    adapter.ReadOnlyInternal = !(conn.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection);
                }
                else {
                    adapter.ReadOnlyInternal = true;
                }
            }
            else {
                adapter.ReadOnlyInternal = false;
            }
            // The adapter refreshes with ValueUpdate only when it was flagged as changed, but the
            // flag is cleared in either case.
            if (adapter.AdapterChanged) {
                adapter.Refresh(PropertyChangedReason.ValueUpdate);
            }
            adapter.AdapterChanged = false;
        }


        /// <summary>
        ///     enabling/disabling connection type sections
        /// </summary>
        internal override void SetConnectionTypeSections() {
            // With no local data object there is nothing to enable. Otherwise the stored
            // "connectiontype" value is unboxed straight to the enum.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null) {
                return;
            }

            var protocolType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

            #region enable properties of all sections needed

            // Unlocks the sections every type needs before the per-type switch. The switch may
            // lock some of them again (ActiveConnection for UDP and FDL), so this order matters.
            IWizardPropertyAdapterBase adapterBase = this["TechFunc.ActiveConnection"];
            adapterBase.ReadOnlyInternal = false;

            bool conf = WizardUtilities.CpuSupportsConfiguredConnections(Service.EditorSupport.DataContainer.LocalTarget);

            // When the CPU lacks configured-connection support, the configuration-mode adapter
            // keeps whatever read-only state it had; it is not forced to read-only here.
            adapterBase = this["TechFunc.ConfigurationMode"];
            if (conf) {
                adapterBase.ReadOnlyInternal = false;
            }

            adapterBase = this["TechFunc.ProtocolType"];
            adapterBase.ReadOnlyInternal = false;

            #endregion

            #region reset other properties

            switch (protocolType) {
                // ISO and ISOonTCP unlock all four TSAP fields and clear and lock both port
                // fields.
                case WizardConnectionType.ISOonTCP:
                case WizardConnectionType.ISO:

                    adapterBase = this["TechFunc.LocalTsapAsc"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.RemoteTsapAsc"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.LocalTsapId"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.RemoteTsapId"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.LocalPort"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.RemotePort"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;
                    break;

                // TCP unlocks only the remote port and clears and locks the TSAP fields; the local
                // port adapter is left unchanged here.
                case WizardConnectionType.TCP:
                    adapterBase = this["TechFunc.RemotePort"];
                    adapterBase.ReadOnlyInternal = false;


                    adapterBase = this["TechFunc.LocalTsapAsc"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.RemoteTsapAsc"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.LocalTsapId"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.RemoteTsapId"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;
                    break;

                // UDP locks ActiveConnection again and unlocks the local port. It clears the
                // remote port and the TSAP fields.
                case WizardConnectionType.UDP:

                    adapterBase = this["TechFunc.ActiveConnection"];
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.LocalPort"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.RemotePort"];
                    adapterBase.Value = string.Empty;
                    // The remote port is locked only when the editor is TRCV_C_Support; other
                    // editors keep it editable after clearing.
                    adapterBase.ReadOnlyInternal = Service.EditorSupport is TRCV_C_Support;

                    adapterBase = this["TechFunc.LocalTsapAsc"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.RemoteTsapAsc"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.LocalTsapId"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;

                    adapterBase = this["TechFunc.RemoteTsapId"];
                    adapterBase.Value = string.Empty;
                    adapterBase.ReadOnlyInternal = true;
                    break;

                // FDL unlocks both LSAP fields and locks ActiveConnection; port and TSAP adapters
                // keep their previous state. Types not listed in the switch change nothing beyond
                // the first region.
                case WizardConnectionType.FDL:
                    adapterBase = this["TechFunc.LocalLSAP"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.RemoteLSAP"];
                    adapterBase.ReadOnlyInternal = false;

                    adapterBase = this["TechFunc.ActiveConnection"];
                    adapterBase.ReadOnlyInternal = true;
                    break;
            }

            #endregion
        }

        /// <summary>
        ///     Invalidations of remote address, remote port and remote port dependent on connection type
        /// </summary>
        internal override void DependenciesProtocolType() {
            // Runs only for UCService and only when the local object has DB data, because every
            // branch below reads or writes that data.
            if (!(Service is UCService)) {
                return;
            }

            IWizardDataObject localData = Service.EditorSupport.DataContainer.DataObjectLocal;

            if (localData?.DataManager.DbData == null) {
                return;
            }

            var currConnType = (WizardConnectionType)localData.GetValue("connectiontype");

            // Stores the type on the handler; UCSecondLevelValidation reads
            // AdapterSelectedConnType to choose between the Profibus and Ethernet "not available"
            // messages. SetSections then switches the visible address section.
            Service.ConnectorService.PropertyAdapterHandler.AdapterSelectedConnType = currConnType;
            Service.AdapterUtilities.SetSections(currConnType);

            switch (currConnType) {
                case WizardConnectionType.ISOonTCP:
                    #region Iso-on-Tcp

                    // For ISOonTCP, both local and remote TSAP selectors are reset to the same
                    // default from the settings, and each is refreshed right after it is written.
                    string defaultTsapId = Service.SettingsService.DefaultTsapId;
                    localData.SetValue("localtselector", defaultTsapId);
                    Service.AdapterUtilities.RefreshLocalTsap();

                    localData.SetValue("remotetselector", defaultTsapId);
                    Service.AdapterUtilities.RefreshRemoteTsap();

                    #endregion

                    break;

                case WizardConnectionType.TCP:
                    #region TCP

                    // The stored "activeestablished" value wins; the handler's value is used only
                    // when it is null. Convert.ToInt32 maps it so that 0 means passive and any
                    // other value active.
                    var state =
                        Convert.ToInt32(localData.GetValue("activeestablished") ??
                                        CurrUcPropertyAdapterHandler.GetActiveEstablishment(null));

                    // Configured (TCON_Configured) data blocks keep their ports; this TCP branch
                    // writes only to programmable blocks.
                    if (localData.DataManager.DbType != WizardDbType.TCON_Configured) {
                        if (state == 0) {
                            IWizardPropertyAdapterBase address = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner");
                            var remoteAddressText = CurrUcPropertyAdapterHandler.GetRemoteAddress(address);

                            if (string.IsNullOrEmpty(remoteAddressText)) {
                                remoteAddressText = "0.0.0.0";
                            }
                            string strDefaultPortValue = Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget,
                                                                                                remoteAddressText);

                            string localPort = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("localport").ToString();

                            // A value is written only when it differs from the target, which
                            // avoids redundant SetValue calls. Example: a local port of "2000" is
                            // set to "0"; a local port already at "0" is left alone.
                            if (string.IsNullOrEmpty(localPort) || string.CompareOrdinal(localPort, "0") != 0) {
                                localData.SetValue("localport", "0");
                            }

                            // The variable named localPort is reused here to hold the remote port
                            // value, which is compared with the default port.
                            localPort = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("remoteport").ToString();
                            if (string.IsNullOrEmpty(localPort) || string.CompareOrdinal(localPort, strDefaultPortValue) != 0) {
                                localData.SetValue("remoteport", strDefaultPortValue);
                            }
                        }
                        else {
                            #region State= Active

                            // Active case: the default port is computed with a null address and
                            // goes to the local port, and the remote port becomes "0". Each port
                            // is written only if the DB has that item.
                            string strDefaultPortValue = Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget,
                                                                                                null);
                            if (localData.DataManager.DbData.GetItem("localport") != null) {
                                string localPort = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("localport").ToString();

                                if (string.IsNullOrEmpty(localPort) || string.CompareOrdinal(localPort, strDefaultPortValue) != 0) {
                                    localData.SetValue("localport", strDefaultPortValue);
                                }
                            }

                            if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("remoteport") != null) {
                                string localPort = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("remoteport").ToString();
                                if (string.IsNullOrEmpty(localPort) || string.CompareOrdinal(localPort, "0") != 0) {
                                    localData.SetValue("remoteport", "0");
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion

                    break;

                case WizardConnectionType.FDL:
                    #region Fdl

                    // getting the attributevalues to the ibpdata
                    IWizardPropertyAdapterBase ethernetAdress = this["TechFunc.ConnAddressLocal"];
                    string localAddressText = CurrUcPropertyAdapterHandler.GetLocalAddress(ethernetAdress);
                    localData.SetValue("LocalPBAddress", localAddressText);

                    ethernetAdress = this["TechFunc.ConnAddressPartner"];
                    localAddressText = CurrUcPropertyAdapterHandler.GetRemoteAddress(ethernetAdress);
                    localData.SetValue("RemotePBAddress", localAddressText);

                    RefreshLocalAddressAdapter(ethernetAdress);

                    #endregion

                    break;
            }

            // TADDR values for global DBs are derived from the values written above, so this must
            // run after the switch.
            if (localData.IsGlobalDb) {
                localData.DataManager.SetTaddrValues();
            }

            // Order: adapter read-only states first, then the remote data object is synchronised,
            // then dependent adapters are invalidated for the new type.
            SetConnectionTypeSections();
            Service.BlockService.UpdateRemoteDataObjectValues();
            RefreshProtocolTypeDependencies(currConnType);
        }

        /// <summary>
        ///     Invalidations of remote address, remote port and remote port dependent on connection type
        /// </summary>
        internal override void DependenciesProtocolTypeInvalidateOnly() {
            // Unlike DependenciesProtocolType, this writes no data; it only invalidates the
            // adapters that depend on the stored connection type.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null) {
                return;
            }

            var connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            RefreshProtocolTypeDependencies(connectionType);
        }

        /// <summary>
        ///     ConnId in local instance DB
        /// </summary>
        internal override void UpdateUiPropertiesLocalConnIdAdapter(IWizardPropertyAdapterBase adapter) {
            // Base handles the adapter; clearing the flag marks the change as handled.
            base.UpdateUiPropertiesLocalConnIdAdapter(adapter);

            adapter.AdapterChanged = false;
        }

        /// <summary>
        ///     ConnId in.id in local instance DB changed
        /// </summary>
        internal override void DependenciesLocalConnId() {
            // A missing id is stored as "0". Convert.ToUInt16 throws for values outside 0..65535.
            // Example: an id of 5 reaches SetParam_ID as "5".
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null) {
                return;
            }

            object attributeValue = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("id");

            // set 0 instead of null
            ushort connId = 0;

            if (attributeValue != null) {
                connId = Convert.ToUInt16(attributeValue);
            }

            var saveConnId = connId.ToString();
            Service.SetParam_ID(saveConnId);
        }

        /// <summary>
        ///     ConnID in remote instance DB
        /// </summary>
        internal override void UpdateUiPropertiesRemoteConnIdAdapter(IWizardPropertyAdapterBase adapter) {
            // with configured connections this adapter is invalidated and we do not want to change the adapter properties
            IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;
            // With a local object, only TCON_Configured DB data hides and locks the remote id.
            // Without one, the configuration mode decides. In every other case the base class sets
            // the adapter.
            if (dataContainer.DataObjectLocal != null) {
                if (dataContainer.DataObjectLocal.DataManager.DbData is TCON_Configured) {
                    adapter.Browsable = false;
                    adapter.ReadOnlyInternal = true;
                    return;
                }
            }
            else if (dataContainer.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection) {
                adapter.Browsable = false;
                adapter.ReadOnlyInternal = true;
                return;
            }

            base.UpdateUiPropertiesRemoteConnIdAdapter(adapter);
        }

        /// <summary>
        ///     Active/passive_establishement changed in any instance DB
        /// </summary>
        internal override void UpdateUiPropertiesActiveEstablishmentAdapter(IWizardPropertyAdapterBase adapter) {
            // Base handles the adapter; clearing the flag marks the change as handled.
            base.UpdateUiPropertiesActiveEstablishmentAdapter(adapter);

            adapter.AdapterChanged = false;
        }

        /// <summary>
        ///     Active/passive_establishement has changed
        /// </summary>
        internal override void DependenciesActiveEstablishment() {
            // Ports depend on establishment only for TCP; other types just synchronise the remote
            // data object.
            IWizardDataObject localData = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (localData == null) {
                return;
            }
            if ((WizardConnectionType)localData.GetValue("connectiontype") != WizardConnectionType.TCP) {
                Service.BlockService.UpdateRemoteDataObjectValues();
                return;
            }

            object attributeValue = null;

            // For configured blocks, the state comes from the local connection point's
            // ConnEstablishmentVirtual attribute, and a missing connection point counts as true
            // (active). With no conn info the value stays null, and Convert.ToInt32(null) gives 0
            // (passive).
            if (localData.DataManager.DbType == WizardDbType.TCON_Configured) {
                IConnInfo connInfo = localData.GetConnInfo();
                if (connInfo != null) {
                    var ac = new AttributeAccessCode();
                    attributeValue = connInfo.LocalConnPoint == null ||
                                     connInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<bool>("ConnEstablishmentVirtual", ac, true);
                }
            }
            else {
                attributeValue = localData.GetValue("activeestablished");
            }

            // Example: true becomes 1 and null becomes 0. Any other value writes no port in the
            // switch, but the refresh steps after it still run.
            var activeEstablishment = (byte)Convert.ToInt32(attributeValue);

            switch (activeEstablishment) {
                // Passive: the local port is "0" and the remote instance DB gets the default port.
                case 0:
                    #region passiv-establishment, empty local port, default_port in remote instance DB

                    localData.SetValue("localport", "0");
                    localData.SetValue("remoteport",
                                       Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget,
                                                                              null));
                    break;

                #endregion

                // Active: the default port goes to the local instance DB and the remote port is
                // "0".
                case 1:
                    #region active-establishment, default port in local instance DB, empty remote port

                    localData.SetValue("localport",
                                       Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget,
                                                                              null));
                    localData.SetValue("remoteport", "0");
                    break;

                    #endregion
            }

            // After the ports are written, the remote object is synchronised, and then the local
            // port, remote port and remote address adapters are re-derived and refreshed.
            Service.BlockService.UpdateRemoteDataObjectValues();

            UpdateUiPropertiesLocalPortAdapter();
            Service.AdapterUtilities.RefreshLocalPort();

            UpdateUiPropertiesRemotePortAdapter();
            Service.AdapterUtilities.RefreshRemotePort();

            UpdateUiPropertiesRemoteAddressAdapter();
        }


        /// <summary>
        /// Adaption section "General" to revised layout: real preparation of data of "general" properties
        /// </summary>
        internal override void UpdateUiPropertiesGeneral() {
            // The partner image is updated only if that adapter exists. The local interface list
            // is updated and refreshed with ListItemsUpdated before the base preparation, and the
            // configuration mode is updated after it.
            IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.EndPointImagePartner");
            if (adapter != null) {
                UpdateUiPropertiesRemoteTargetImageAdapter(adapter);
            }

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal");
            UpdateUiPropertiesInterfaceAdapter(adapter);
            adapter.Refresh(PropertyChangedReason.ListItemsUpdated);

            base.UpdateUiPropertiesGeneral();

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConfigurationMode");
            UpdateUiPropertiesConfigurationModeAdapter(adapter);
        }


        /// <summary>
        ///     Called when value of protocol type is changed
        ///     if it must be visible or not
        /// </summary>
        public override void SetSections(WizardConnectionType connectionTypeObject) {
            WizardConnectionType connectionType = connectionTypeObject;

            // Without a property view control there are no sections to show or hide.
            if (Service.EditorSupport?.PropertyViewControl == null) {
                return;
            }

            // When the type is unchanged and an "Update" marker is pending for type value 0, all
            // address and label sections are hidden and the method returns. A type change only
            // drops a pending "Update" marker.
            if (CurrentProtocol == connectionType) {
                if (SectionChanging == "Update" && connectionType == 0) {
                    SectionChanging = string.Empty;

                    SetSectionVisibility(false, "AddressDetailsTCP");
                    SetSectionVisibility(false, "AddressDetailsISOonTCP");
                    SetSectionVisibility(false, "AddressDetailsFDL");

                    SetSectionVisibility(false, "CONT_label");
                    SetSectionVisibility(false, "LEN_label");
                    SetSectionVisibility(false, "COM_RST_label");
                    SetSectionMuLocalSessionVisibility();
                    return;
                }
            }
            else {
                if (SectionChanging == "Update") {
                    SectionChanging = string.Empty;
                }
            }

            // Example: CurrentProtocol TCP, new type TCP and an empty SectionChanging means only
            // the session section visibility is recomputed. A non-empty marker is cleared and the
            // full pass below runs.
            if (CurrentProtocol == connectionType) {
                if (SectionChanging.Length == 0) {
                    SetSectionMuLocalSessionVisibility();
                    return;
                }

                SectionChanging = string.Empty;
            }

            CurrentProtocol = connectionType;

            // Exactly one address section is shown per type. UDP shares the TCP section, and
            // unlisted types hide all three.
            switch (connectionType) {
                case WizardConnectionType.TCP:

                    SetSectionVisibility(true, "AddressDetailsTCP");
                    SetSectionVisibility(false, "AddressDetailsISOonTCP");
                    SetSectionVisibility(false, "AddressDetailsFDL");
                    break;

                case WizardConnectionType.ISOonTCP:
                case WizardConnectionType.ISO:

                    SetSectionVisibility(false, "AddressDetailsTCP");
                    SetSectionVisibility(true, "AddressDetailsISOonTCP");
                    SetSectionVisibility(false, "AddressDetailsFDL");
                    break;

                case WizardConnectionType.UDP:

                    SetSectionVisibility(true, "AddressDetailsTCP");
                    SetSectionVisibility(false, "AddressDetailsISOonTCP");
                    SetSectionVisibility(false, "AddressDetailsFDL");
                    break;

                case WizardConnectionType.FDL:

                    SetSectionVisibility(false, "AddressDetailsTCP");
                    SetSectionVisibility(false, "AddressDetailsISOonTCP");
                    SetSectionVisibility(true, "AddressDetailsFDL");
                    break;

                default:
                    SetSectionVisibility(false, "AddressDetailsTCP");
                    SetSectionVisibility(false, "AddressDetailsISOonTCP");
                    SetSectionVisibility(false, "AddressDetailsFDL");
                    break;
            }

            // Configured (TCON_Configured) blocks hide all three label sections; otherwise only
            // CONT_label is shown.
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null && Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured) {
                SetSectionVisibility(false, "CONT_label");
                SetSectionVisibility(false, "LEN_label");
                SetSectionVisibility(false, "COM_RST_label");
            }
            else {
                SetSectionVisibility(true, "CONT_label");
                SetSectionVisibility(false, "LEN_label");
                SetSectionVisibility(false, "COM_RST_label");
            }
            SetSectionMuLocalSessionVisibility();
            CurrentProtocol = connectionType;
        }

        /// <summary>
        ///     used by UpdateUiOnHeaderStateChange()
        /// </summary>
        internal override bool ShouldLocalPortAdapterBeEnabled() {
            // The local port can be enabled only when a remote target other than Nullable and a
            // local data object both exist.
            return Service.RemoteTarget != null && Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable &&
                   Service.EditorSupport.DataContainer.DataObjectLocal != null;
        }

        /// <summary>
        ///     used by UpdateUiOnHeaderStateChange()
        /// </summary>
        internal override bool ShouldRemotePortAdapterBeEnabled() {
            // The same preconditions as for the local port apply; after them the connection type
            // decides.
            if (Service.RemoteTarget == null ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable ||
                Service.EditorSupport.DataContainer.DataObjectLocal == null) {
                return false;
            }

            var connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            switch (connectionType) {
                // For UDP with the TRCV_C_Support editor, programmable-DB mode with a Multicast
                // target disables the remote port. Other editors enable it whenever the local CPU
                // supports type-safe DBs. Otherwise it is enabled only for Multicast or Broadcast
                // targets.
                case WizardConnectionType.UDP:
                    if (Service.EditorSupport is TRCV_C_Support) {
                        if (Service.EditorSupport.DataContainer.ConfigurationMode ==
                            WizardConfigurationModeType.UseProgrammableDataBlocks &&
                            Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast) {
                            return false;
                        }
                    }
                    else {
                        //Fix for MLFB: B10917-MAL, B01-B NICE_TO_HAVE: Generic OEM
                        if (WizardUtilities.CpuSupportsTypeSafeDBs(Service.EditorSupport.DataContainer.LocalTarget)) {
                            return true;
                        }
                    }

                    return Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast ||
                           Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast;
                // TCP always enables the remote port; every type other than UDP and TCP disables
                // it.
                case WizardConnectionType.TCP:
                    return true;
                default:
                    return false;
            }
        }
    }
}
