/*
 * Keeps the open-user-communication wizard's property adapters and its local data object in step
 * with the selected connection type (ISO-on-TCP, TCP or UDP) and with the "active_est"
 * establishment value. DependenciesProtocolType is the main path: it reads "connectiontype",
 * writes default TSAP IDs or ports into the local data object, and reapplies read-only states
 * through SetConnectionTypeSections when neither target is online. It then pushes values to the
 * remote data object, refreshes the UI and finally recomputes the address values. All state is
 * reached through the shared service: the editor's data container, the remote target, the settings
 * and the block service.
 */
using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
    /// <summary>
    /// Protocol-specific overrides of the wizard adapter utilities; each hook reads the current
    /// connection type from the local data object's "connectiontype" value.
    /// </summary>
    internal class OUCPropertyAdapterUtilities : WizardPropertyAdapterUtilities
    {
        #region construction

        internal OUCPropertyAdapterUtilities(ITService service)
            : base(service)
        {
        }

        #endregion construction

        /// <summary>
        /// Sets which TechFunc fields are editable for the current connection type, and clears and
        /// locks the fields that type does not use.
        /// </summary>
        internal override void SetConnectionTypeSections()
        {
            // Without a local data object there is no connection type to read, so nothing is
            // changed.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            // If either the local or the remote target is online, the connector service makes the
            // properties read-only. The method returns at once, so none of the per-type unlocking
            // below runs.
            if (Service.OnlineHelper.IsHandleTargetOnline(Service.EditorSupport.DataContainer.LocalTarget) ||
                Service.OnlineHelper.IsHandleTargetOnline(Service.RemoteTarget.Target))
            {
                Service.ConnectorService?.SetPropertyReadOnlyState();
                return;
            }

            //read only states handling
            WizardConnectionType connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            // ActiveConnection is first unlocked for every type; the UDP branch locks it again.
            IWizardPropertyAdapterBase propActiveConn = this["TechFunc.ActiveConnection"];
            propActiveConn.ReadOnlyInternal = false;
            this["TechFunc.EndPointNamePartner"].ReadOnlyInternal = false;

            // ConfigurationMode is only handled when the property container holds that key.
            if (Service.BasePropertyContainer.ContainsKey("TechFunc.ConfigurationMode"))
            {
                // By operator precedence this is: read-only if the local CPU does not support
                // configured connections, or if a remote target exists and is a base 1200 or H
                // CPU. UpdateUiPropertiesConfigurationModeAdapter(adapter) applies the same rule.
                bool isReadOnly = (!WizardUtilities.CpuSupportsConfiguredConnections(
                                      Service.EditorSupport.DataContainer.LocalTarget)) ||
                                  (Service.RemoteTarget != null) &&
                                  ((WizardUtilities.IsCpuTypeBase1200(Service.RemoteTarget.Target)) ||
                                   (WizardUtilities.IsHCpu(Service.RemoteTarget.Target))
                                  );
                this["TechFunc.ConfigurationMode"].ReadOnlyInternal = isReadOnly;
            }

            // ISO-on-TCP uses TSAPs, so all four TSAP fields become editable while both port
            // fields are emptied and locked.
            if (connectionType == WizardConnectionType.ISOonTCP)
            {
                this["TechFunc.LocalTsapAsc"].ReadOnlyInternal = false;
                this["TechFunc.RemoteTsapAsc"].ReadOnlyInternal = false;
                this["TechFunc.LocalTsapId"].ReadOnlyInternal = false;
                this["TechFunc.RemoteTsapId"].ReadOnlyInternal = false;

                IWizardPropertyAdapterBase localPortProp = this["TechFunc.LocalPort"];
                localPortProp.Value = string.Empty;
                localPortProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase remotePortProp = this["TechFunc.RemotePort"];
                remotePortProp.Value = string.Empty;
                remotePortProp.ReadOnlyInternal = true;
            }
            else if (connectionType == WizardConnectionType.TCP)
            {
                // For TCP the remote port is editable only when ShouldRemotePortAdapterBeEnabled
                // allows it; the local port is always editable.
                this["TechFunc.RemotePort"].ReadOnlyInternal = !ShouldRemotePortAdapterBeEnabled();
                this["TechFunc.LocalPort"].ReadOnlyInternal = false;

                // TCP has no TSAPs, so the ASCII and ID forms of both TSAPs are emptied and
                // locked.
                IWizardPropertyAdapterBase localAscTsapProp = this["TechFunc.LocalTsapAsc"];
                localAscTsapProp.Value = string.Empty;
                localAscTsapProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase remoteAscTsapProp = this["TechFunc.RemoteTsapAsc"];
                remoteAscTsapProp.Value = string.Empty;
                remoteAscTsapProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase localTsapIdProp = this["TechFunc.LocalTsapId"];
                localTsapIdProp.Value = string.Empty;
                localTsapIdProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase remoteTsapIdProp = this["TechFunc.RemoteTsapId"];
                remoteTsapIdProp.Value = string.Empty;
                remoteTsapIdProp.ReadOnlyInternal = true;
            }
            else if (connectionType == WizardConnectionType.UDP)
            {
                // UDP keeps ActiveConnection locked, matching DependenciesProtocolType, which sets
                // "active_est" to 1 for UDP.
                propActiveConn.ReadOnlyInternal = true;

                this["TechFunc.LocalPort"].ReadOnlyInternal = false;

                IWizardPropertyAdapterBase remotePortProp = this["TechFunc.RemotePort"];
                remotePortProp.Value = string.Empty;
                remotePortProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase localAscTsapProp = this["TechFunc.LocalTsapAsc"];
                localAscTsapProp.Value = string.Empty;
                localAscTsapProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase remoteAscTsapProp = this["TechFunc.RemoteTsapAsc"];
                remoteAscTsapProp.Value = string.Empty;
                remoteAscTsapProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase localTsapIdProp = this["TechFunc.LocalTsapId"];
                localTsapIdProp.Value = string.Empty;
                localTsapIdProp.ReadOnlyInternal = true;

                IWizardPropertyAdapterBase remoteTsapIdProp = this["TechFunc.RemoteTsapId"];
                remoteTsapIdProp.Value = string.Empty;
                remoteTsapIdProp.ReadOnlyInternal = true;
            }
        }

        /// <summary>
        /// Runs when the protocol type changes. It stores the new type on the adapter handler, sets
        /// the sections, writes type-specific defaults into the local data object, and then
        /// refreshes dependent values and UI.
        /// </summary>
        internal override void DependenciesProtocolType()
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            IWizardDataObject localDataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            var connectionType = (WizardConnectionType)localDataObject.GetValue("connectiontype");
            // The handler is given the selected type before SetSections, so anything it derives
            // from that type is current.
            Service.ConnectorService.PropertyAdapterHandler.AdapterSelectedConnType = connectionType;

            Service.AdapterUtilities.SetSections(connectionType);
            switch (connectionType)
            {
                case WizardConnectionType.ISOonTCP:
                    // Classic systems take their TSAP ID from GetClassicTSAPID; other systems use
                    // the settings default.
                    if (WizardUtilities.IsSystemClassic(Service.EditorSupport.DataContainer.LocalTarget))
                    {
                        localDataObject.SetValue("local_tsap_id",
                            GetClassicTSAPID(Service.EditorSupport.DataContainer.LocalTarget));
                    }
                    else
                    {
                        localDataObject.SetValue("local_tsap_id", Service.SettingsService.DefaultTsapId);
                    }

                    Service.AdapterUtilities.RefreshLocalTsap();

                    // With no remote target selected, the remote TSAP falls back to the settings
                    // default, just as for a non-classic remote.
                    if (Service.RemoteTarget.Target == null)
                    {
                        localDataObject.SetValue("rem_tsap_id", Service.SettingsService.DefaultTsapId);
                    }
                    else if (WizardUtilities.IsSystemClassic(Service.RemoteTarget.Target))
                    {
                        localDataObject.SetValue("rem_tsap_id", GetClassicTSAPID(Service.RemoteTarget.Target));
                    }
                    else
                    {
                        localDataObject.SetValue("rem_tsap_id", Service.SettingsService.DefaultTsapId);
                    }

                    Service.AdapterUtilities.RefreshRemoteTsap();
                    break;

                case WizardConnectionType.TCP:
                    // An "active_est" value of 0 takes the branch that derives the remote port
                    // from the partner address. Any other value, or a handler that is not an
                    // OUCPropertyAdapterHandler, takes the else branch.
                    byte type = Convert.ToByte(localDataObject.GetValue("active_est"));
                    var adapterHandler = Service.ConnectorService.PropertyAdapterHandler as OUCPropertyAdapterHandler;
                    if (type == 0 && adapterHandler != null)
                    {
                        string remAddr = adapterHandler.GetRemoteAddress(Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner"));

                        if (string.IsNullOrEmpty(remAddr))
                        {
                            remAddr = "0.0.0.0";
                        }

                        string portHex = Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget, remAddr);

                        string current = localDataObject.GetValue("local_tsap_id").ToString();

                        // Each field is written only when its stored text differs from the target
                        // value. For example, a stored "0" leaves local_tsap_id untouched.
                        if (string.IsNullOrEmpty(current) || (!"0".Equals(current, StringComparison.InvariantCulture)))
                        {
                            localDataObject.SetValue("local_tsap_id", "0");
                        }

                        current = localDataObject.GetValue("rem_tsap_id").ToString();
                        if (string.IsNullOrEmpty(current) || (!portHex.Equals(current, StringComparison.InvariantCulture)))
                        {
                            localDataObject.SetValue("rem_tsap_id", portHex);
                        }
                    }
                    else
                    {
                        string portHex = Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget);
                        // "localport" and "remoteport" are written only when the data manager's
                        // database holds those items.
                        if (localDataObject.DataManager.DbData.GetItem("localport") != null)
                        {
                            string current = localDataObject.GetValue("localport").ToString();
                            if (string.IsNullOrEmpty(current) || (!portHex.Equals(current, StringComparison.InvariantCulture)))
                            {
                                localDataObject.SetValue("localport", portHex);
                            }
                        }

                        if (localDataObject.DataManager.DbData.GetItem("remoteport") != null)
                        {
                            string current = localDataObject.GetValue("remoteport").ToString();
                            if (string.IsNullOrEmpty(current) || (!"0".Equals(current, StringComparison.InvariantCulture)))
                            {
                                localDataObject.SetValue("remoteport", "0");
                            }
                        }
                    }

                    // The partner address is read back and applied again through SetRemoteAddress,
                    // whatever the establishment branch.
                    if (adapterHandler != null)
                    {
                        string ip = adapterHandler.GetRemoteAddress(Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner"));
                        adapterHandler.SetRemoteAddress(null, ip);
                    }

                    break;

                case WizardConnectionType.UDP:
                    // UDP gets a default local port, a remote TSAP of "0", the block service's
                    // remote standard address, and an "active_est" value of 1.
                    localDataObject.SetValue("local_tsap_id", Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget));
                    localDataObject.SetValue("rem_tsap_id", "0");
                    localDataObject.SetValue("rem_staddr", Service.BlockService.GetRemoteStandardAddress());
                    localDataObject.SetValue("active_est", 1);
                    break;
            }

            // Both targets must be offline. SetConnectionTypeSections would otherwise only make
            // everything read-only.
            if (!Service.OnlineHelper.IsHandleTargetOnline(Service.EditorSupport.DataContainer.LocalTarget) &&
                !Service.OnlineHelper.IsHandleTargetOnline(Service.RemoteTarget.Target))
            {
                SetConnectionTypeSections();
            }

            // The remote data object is updated after the local values are written, so it receives
            // the new TSAP and port values.
            Service.BlockService.UpdateRemoteDataObjectValues();
            Service.AdapterUtilities.UpdateUiPropertiesProtocolTypeAdapter();

            RefreshProtocolTypeDependencies(connectionType);

            // Address values are recomputed last, after every local value for the new type has
            // been set.
            localDataObject.DataManager.SetTaddrValues();
        }

        /// <summary>
        /// Refreshes what depends on the protocol type without writing any defaults into the data
        /// object.
        /// </summary>
        internal override void DependenciesProtocolTypeInvalidateOnly()
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            WizardConnectionType connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

            RefreshProtocolTypeDependencies(connectionType);
        }

        /// <summary>
        /// Does nothing when there is no property container, or when it lacks ConfigurationMode or
        /// a matching adapter.
        /// </summary>
        internal override void UpdateUiPropertiesConfigurationModeAdapter()
        {
            if (Service.BasePropertyContainer == null || (!Service.BasePropertyContainer.ContainsKey("TechFunc.ConfigurationMode")))
            {
                return;
            }

            IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConfigurationMode");
            if (adapter != null)
            {
                UpdateUiPropertiesConfigurationModeAdapter(adapter);
            }
        }

        /// <summary>
        /// Starts from local CPU support for configured connections; a base 1200 or H CPU as remote
        /// forces read-only. The adapter is refreshed twice, once with each flag value.
        /// </summary>
        internal override void UpdateUiPropertiesConfigurationModeAdapter(IWizardPropertyAdapterBase adapter)
        {
            bool isReadOnly = !WizardUtilities.CpuSupportsConfiguredConnections(Service.EditorSupport.DataContainer.LocalTarget);
            if (Service.RemoteTarget != null)
            {
                if (WizardUtilities.IsCpuTypeBase1200(Service.RemoteTarget.Target) || WizardUtilities.IsHCpu(Service.RemoteTarget.Target))
                {
                    isReadOnly = true;
                }
            }

            adapter.ReadOnlyInternal = isReadOnly;
            adapter.Refresh(PropertyChangedReason.PropertyChange, false, null);
            adapter.Refresh(PropertyChangedReason.PropertyChange, true, null);
        }

        /// <summary>
        /// Copies the local data object's "id" value to the service as its ID parameter.
        /// </summary>
        internal override void DependenciesLocalConnId()
        {
            string sNewID = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("id").ToString();
            Service.SetParam_ID(sNewID);
        }

        /// <summary>
        /// For TCP, the establishment value decides which side gets the default port and which gets
        /// "0". Other types only pass values on to the remote data object.
        /// </summary>
        internal override void DependenciesActiveEstablishment()
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            WizardConnectionType connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

            // The 'ActiveEstablishment' is required to decide the 'LocalPort' and the 'RemotePort'.
            if (connectionType == WizardConnectionType.TCP)
            {
                // just for TCP connections the local Port and the remote port is changed if active or passive is selected
                byte type = Convert.ToByte(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est"));
                // A value of 0 puts the default port in rem_tsap_id and "0" in local_tsap_id; a
                // value of 1 swaps them. Any other value writes nothing, but the refreshes below
                // still run.
                if (type == 0)
                {
                    Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", "0");
                    Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("rem_tsap_id", Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget));
                }
                else if (type == 1)
                {
                    Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("rem_tsap_id", "0");
                    Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", Service.SettingsService.DefaultPortHex(Service.EditorSupport.DataContainer.LocalTarget));
                }

                // Remote values are updated before the port and address adapters refresh, so those
                // adapters read the new values.
                Service.BlockService.UpdateRemoteDataObjectValues();
                UpdateUiPropertiesLocalPortAdapter();
                Service.AdapterUtilities.RefreshLocalPort();
                UpdateUiPropertiesRemotePortAdapter();
                Service.AdapterUtilities.RefreshRemotePort();
                UpdateUiPropertiesRemoteAddressAdapter();
            }
            else
            {
                Service.BlockService.UpdateRemoteDataObjectValues();
            }
        }

        /// <summary>
        /// Refreshes the partner image adapter when present and the local interface list adapter,
        /// then runs the base refresh.
        /// </summary>
        internal override void UpdateUiPropertiesGeneral()
        {
            IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.EndPointImagePartner");
            if (adapter != null)
            {
                UpdateUiPropertiesRemoteTargetImageAdapter(adapter);
            }

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal");
            UpdateUiPropertiesInterfaceAdapter(adapter);

            base.UpdateUiPropertiesGeneral();
        }

        /// <summary>
        /// True only for TCP or UDP with a selected remote target and a local data object.
        /// </summary>
        internal override bool ShouldLocalPortAdapterBeEnabled()
        {
            if (Service.RemoteTarget == null ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.NotSelected ||
                Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return false;
            }

            WizardConnectionType connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

            return connectionType == WizardConnectionType.TCP || connectionType == WizardConnectionType.UDP;
        }

        /// <summary>
        /// True only for TCP with a selected remote target, and only when both the remote-port
        /// utility check and the 1200 rule below allow it.
        /// </summary>
        internal override bool ShouldRemotePortAdapterBeEnabled()
        {
            if (Service.RemoteTarget == null ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.NotSelected ||
                Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return false;
            }

            WizardConnectionType connectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            if (connectionType != WizardConnectionType.TCP)
            {
                return false;
            }

            // isActive is true whenever "active_est" is not 1. For example, 0 gives true and 1
            // gives false.
            bool isActive = !(Convert.ToByte(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est")) == 1);
            if (!WizardUtilities.AllowToUseRemotePort(Service.EditorSupport.DataContainer.LocalTarget, connectionType, isActive))
            {
                return false;
            }

            // With a nonzero "active_est", a local base 1200 CPU keeps the remote port disabled.
            if ((Convert.ToByte(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est")) != 0) &&
                WizardUtilities.IsCpuTypeBase1200(Service.EditorSupport.DataContainer.LocalTarget))
            {
                return false;
            }

            return true;
        }
    }
}
