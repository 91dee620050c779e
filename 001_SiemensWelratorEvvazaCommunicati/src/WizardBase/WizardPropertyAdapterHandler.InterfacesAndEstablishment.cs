/*
 * Holds the interface, active-establishment and cluster-IP parts of a partial handler class that
 * keeps the wizard's property adapters, the chosen local and partner interfaces and the connection
 * data blocks in step. The interface setters store the selection in LocalInterface or
 * RemoteInterface and refresh the dependent adapters. They then write device IDs, station
 * addresses and IP addresses into the matching data object. When the local block type is
 * "TCON_Configured", the setters and the active-establishment setter change the configured
 * connection itself through a "Wizard.ChangeInterface" command or Utilities.ChangeConnection,
 * because that block cannot be written. A protocol change can recreate the partner data block and
 * copy its storage name and connection ID across.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Tool.Installation.Util;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    #region PropertyAdapterHandler

    /// <summary>
    /// core of the WizardPropertyAdapterdHandler
    /// </summary>
    internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler, IDisposable, IServiceProvider
    {
        #region Interface functions

        /// <summary>
        /// Applies a newly chosen local interface. The adapter is used only to build the change
        /// command in "TCON_Configured" mode, and dataObject is the block that gets the interface's
        /// ID and addresses; forceSet re-runs the whole sequence even when the same element is
        /// chosen again.
        /// </summary>
        internal void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue, IWizardDataObject dataObject, bool forceSet)
        {
            WizardListElementInterface localListElementInterface = propertyValue as WizardListElementInterface;

            // Anything that is not an interface list element is ignored. Reselecting the current
            // element is a no-op unless forceSet is true.
            if (localListElementInterface == null || (Equals(LocalInterface, propertyValue) && forceSet == false))
            {
                return;
            }

            string localDbType = WizardBlockUtilities.GetDbType(Service.LocalUdt);

            // The local address adapter is refreshed before the early return for an unchanged node
            // below, so it updates even when nothing else does.
            Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal").Refresh(PropertyChangedReason.ValueChanged, true, null);

            // For a configured connection only the node matters. Picking another list element on
            // the same node stops here, before LocalInterface is replaced.
            if (localDbType == "TCON_Configured")
            {
                WizardListElementInterface oldLocalListElement = LocalInterface;
                if (oldLocalListElement != null &&
                    Equals(localListElementInterface.Node, oldLocalListElement.Node))
                {
                    return;
                }
                // Without an adapter no change command is issued, but the new interface is still
                // stored and applied below.
                if (adapter != null)
                {
                    SetLocalInterfaceCommand(adapter, propertyValue);
                }
            }

            LocalInterface = localListElementInterface;

            if (LocalInterface.Node != null)
            {
                // A virtual ISO-on-TCP node forces the mode that uses programmable data blocks.
                if (WizardUtilities.GetNodeType(LocalInterface.Node) == (int)InterfaceNodeType.VirtIsoOnTcpNode)
                {
                    ChangeConfigurationMode(WizardConfigurationModeType.UseProgrammableDataBlocks);
                }

                IWizardPropertyAdapterBase protocolAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType");
                // Whether the protocol type may be edited depends on the interface just stored, so
                // the flag is recomputed before the adapter is refreshed.
                protocolAdapter.ReadOnlyInternal = Service.ConnectorService.PropertyAdapterUtilities.ShouldProtocolTypeAdapterBeReadOnly();
                RefreshAdapter(protocolAdapter);
                Service.ConnectorService.PropertyAdapterUtilities.UpdateUiPropertiesConfigurationModeAdapter();
            }

            RefreshLocalInterfaceDependentAdapters();

            // Elements whose status is InvalidId are stored and refreshed, but none of their
            // values are written to the data block.
            if (dataObject != null && LocalInterface.Status != WizardInterfaceStatusType.InvalidId)
            {
                // A type-safe DB takes only the interface ID and then pushes its values to the
                // remote data object. The other layout gets the device ID, the next station
                // address and the higher-node flag instead.
                if (dataObject.IsTypeSafeDb)
                {
                    SetInterfaceId(localListElementInterface, dataObject);
                    Service.BlockService.UpdateRemoteDataObjectValues();
                }
                else
                {
                    dataObject.SetValue("local_device_id", WizardBlockService.GetDeviceId(Service, true));

                    SetNextStationAddr(Service, dataObject, true);
                    SetInterfaceIsUsingHigherNodeAttributeToConnPoint(LocalInterface, dataObject);
                }
                // The local data object also holds the partner's address, so the remote address is
                // rewritten here as well as the local one.
                SetRemoteAddress(Service.EditorSupport.DataContainer.DataObjectLocal);
                SetLocalAddress();
            }
        }

        /// <summary>
        /// Routes a local interface change through the command processor, so it runs as a
        /// "Wizard.ChangeInterface" command against the connector service. The command carries this
        /// handler, and its "Local" flag is true.
        /// </summary>
        private void SetLocalInterfaceCommand(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (adapter == null || propertyValue == null)
            {
                return;
            }

            // If the command processor cannot be loaded, the method returns quietly and the
            // configured connection stays unchanged.
            ICommandProcessor commandProcessor = Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (commandProcessor == null)
            {
                return;
            }

            ICommand command = commandProcessor.CreateCommand("Wizard.ChangeInterface");
            command.Arguments.Add("WizardPropertyAdapterBase", adapter);
            command.Arguments.Add("Object", propertyValue);
            command.Arguments.Add("PropertyAdapterHandler", this);
            command.Arguments.Add("Local", true);
            command.Arguments.Add("RequiresInputValidation", false);

            command.CommandTarget = Service.ConnectorService;

            commandProcessor.Execute(command);
        }

        /// <summary>
        /// Returns the active-establishment value for the adapter. Boolean true is returned when
        /// there is no local data object or the connection is UDP or FDL. For a configured
        /// connection the result is a byte, 1 or 0; otherwise it is the raw block value.
        /// </summary>
        public object GetActiveEstablishment(IWizardPropertyAdapterBase adapter)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return true;
            }

            IWizardDataObject localDataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            // Every later step needs the "connectiontype" value, so it is read first. The cast
            // assumes the stored value can be unboxed as WizardConnectionType.
            WizardConnectionType connectionType = (WizardConnectionType)localDataObject.GetValue("connectiontype");
            if (connectionType == WizardConnectionType.UDP || connectionType == WizardConnectionType.FDL)
            {
                return true;
            }

            object outValue;
            if (WizardBlockUtilities.GetDbType(Service.LocalUdt) == "TCON_Configured")
            {
                // Convert.ToByte turns the bool into 1 for true and 0 for false.
                outValue = Convert.ToByte(GetActiveEstablishmentConfiguredConnection());
            }
            else
            {
                // Type-safe and other DB layouts name the same field differently.
                outValue = localDataObject.GetValue(localDataObject.IsTypeSafeDb ? "activeestablished" : "active_est");
            }

            return outValue;
        }

        /// <summary>
        /// Writes the active-establishment choice. propertyValue must be a boxed byte, because the
        /// cast unboxes it and a boxed int would throw InvalidCastException. Nothing happens when
        /// there is no local data object.
        /// </summary>
        public void SetActiveEstablishment(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            IWizardDataObject localDataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            byte cbValue = (byte)propertyValue;

            string localDbType = WizardBlockUtilities.GetDbType(Service.LocalUdt);
            // The configured-connection mode takes the connection path even if the local UDT
            // reports another block type.
            if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                localDbType = "TCON_Configured";
            }
            if (localDbType == "TCON_Configured")
            {
                // can't write in DB so change the Connection
                SetActiveEstablishmentConfiguredConnection(propertyValue);
            }
            else
            {
                localDataObject.SetValue(localDataObject.IsTypeSafeDb ? "activeestablished" : "active_est", cbValue);
            }

            // Adapters that depend on the establishment choice are updated after both paths.
            Service.AdapterUtilities.DependenciesActiveEstablishment();
        }

        /// <summary>
        /// Reads the "ConnEstablishmentVirtual" attribute of the configured connection's local
        /// connection point and returns its inverse. A failed read falls back to false and so
        /// yields true. When the local block is not TCON_Configured or has no local connection
        /// point, the result is false.
        /// </summary>
        private bool GetActiveEstablishmentConfiguredConnection()
        {
            AttributeAccessCode attributeAccessCode = new AttributeAccessCode();
            if (Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData is TCON_Configured)
            {
                IConnInfo configuredConnection = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
                if (configuredConnection?.LocalConnPoint != null)
                {
                    bool active = ((IConfigObject)configuredConnection.LocalConnPoint).AttributeAccess.GetAnyAttribute(
                        "ConnEstablishmentVirtual", attributeAccessCode, false);
                    return !active;
                }
            }
            return false;
        }

        /// <summary>
        /// Pushes the establishment choice into the configured connection. The value is inverted
        /// first, to match the inverse that the getter applies.
        /// </summary>
        private void SetActiveEstablishmentConfiguredConnection(object propertyValue)
        {
            IConnInfo configuredConnection = null;
            WizardBaseService service = Service as WizardBaseService;
            if (Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData != null)
            {
                configuredConnection = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
            }
            // The change needs the concrete WizardBaseService, so a service of another type leaves
            // the connection untouched.
            if (configuredConnection != null && service != null)
            {
                // Example: a byte 0 becomes 1, and any non-zero value becomes 0. The result is a
                // boxed int, which is what ChangeConnection receives.
                propertyValue = Convert.ToByte(propertyValue) == 0x00 ? 0x01 : 0x00;
                Service.Utilities.ChangeConnection(service, configuredConnection,
                    (byte)4, propertyValue, string.Empty);
            }
        }

        /// <summary>
        /// Returns whether the local side uses the cluster IP. Only H-CPU targets show and enable
        /// the adapter; every other target hides it and gets false.
        /// </summary>
        public object GetUseClusterIp(IWizardPropertyAdapterBase adapter)
        {
            if (Service.EditorSupport.DataContainer.LocalTarget == null)
            {
                return false;
            }

            if (WizardUtilities.IsHCpu(Service.EditorSupport.DataContainer.LocalTarget))
            {
                if (adapter != null)
                {
                    adapter.Browsable = true;
                    adapter.Enable = true;
                }

                // Before a local data object exists, the value is read from the interface node
                // once and kept in adapter.Value, so later calls return that copy.
                if (Service.EditorSupport.DataContainer.DataObjectLocal == null && adapter != null)
                {
                    return adapter.Value ??
                           (adapter.Value = WizardUtilities.IsClusterIpActive(Service.EditorSupport.DataContainer.LocalInterface.Node));
                }
                else if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
                {
                    // Once a data object exists, the interface element's flag is the source.
                    return Service.EditorSupport.DataContainer.LocalInterface.UseClusterIp;
                }
            }

            if (adapter != null)
            {
                adapter.Browsable = false;
                adapter.Enable = false;
            }

            return false;
        }

        /// <summary>
        /// Partner version of GetUseClusterIp, chosen by which data objects exist. With no local
        /// data object, the node value is cached in the adapter. With a local but no remote data
        /// object, the value comes from RemoteInterface, and false when RemoteInterface is null.
        /// With both, the partner interface flag in the data container is returned.
        /// </summary>
        public object GetUseClusterIpRemote(IWizardPropertyAdapterBase adapter)
        {
            // When no partner target is known, the adapter is hidden and false is returned.
            if (Service.EditorSupport.DataContainer.RemoteTarget.Target == null)
            {
                if (adapter != null)
                {
                    adapter.Browsable = false;
                    adapter.Enable = false;
                }
                return false;
            }
            if (WizardUtilities.IsHCpu(Service.EditorSupport.DataContainer.RemoteTarget.Target))
            {
                adapter.Browsable = true;
                adapter.Enable = true;

                if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
                {
                    return adapter.Value ??
                           (adapter.Value = WizardUtilities.IsClusterIpActive(Service.EditorSupport.DataContainer.RemoteInterface.Node)
                           );
                }
                else if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
                {
                    adapter.Value = (RemoteInterface != null && RemoteInterface.UseClusterIp);
                    return adapter.Value ??
                           (adapter.Value = WizardUtilities.IsClusterIpActive(Service.EditorSupport.DataContainer.RemoteInterface.Node));
                }
                else
                {
                    return Service.EditorSupport.DataContainer.RemoteInterface.UseClusterIp;
                }
            }

            if (adapter != null)
            {
                adapter.Browsable = false;
                adapter.Enable = false;
            }

            return false;
        }

        /// <summary>
        /// Stores the partner cluster-IP choice on the adapter first, so the getter sees it even
        /// when no partner interface is selected yet. propertyValue must be a boxed bool.
        /// </summary>
        public void SetUseClusterIpRemote(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            adapter.Value = propertyValue;

            if (RemoteInterface == null)
            {
                return;
            }

            RemoteInterface.UseClusterIp = (bool)propertyValue;

            // The partner address lives in the local data object, and the partner interface ID
            // lives in the remote one. Both are rewritten because the cluster flag changes which
            // address and ID apply.
            SetRemoteAddress(Service.EditorSupport.DataContainer.DataObjectLocal);
            SetInterfaceId(RemoteInterface, Service.EditorSupport.DataContainer.DataObjectRemote);
        }

        /// <summary>
        /// Local counterpart of SetUseClusterIpRemote. The adapter value is stored first, and then
        /// the local address and the interface ID in the local data object are rewritten.
        /// </summary>
        public void SetUseClusterIp(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            adapter.Value = propertyValue;

            if (LocalInterface == null)
            {
                return;
            }

            LocalInterface.UseClusterIp = (bool)propertyValue;

            SetLocalAddress();
            SetInterfaceId(LocalInterface, Service.EditorSupport.DataContainer.DataObjectLocal);
        }

        /// <summary>
        /// Applies a newly chosen partner interface. It mirrors SetLocalInterface, but it has no
        /// forceSet, and in "TCON_Configured" mode it continues even when the node is unchanged.
        /// </summary>
        public void SetRemoteInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            WizardListElementInterface remoteListElementInterface = propertyValue as WizardListElementInterface;

            if (remoteListElementInterface == null)
            {
                return;
            }

            if (Equals(RemoteInterface, remoteListElementInterface))
            {
                return;
            }

            string localUdtDbtype = WizardBlockUtilities.GetDbType(Service.LocalUdt);
            if (localUdtDbtype == "TCON_Configured")
            {
                WizardListElementInterface oldRemoteListElement = RemoteInterface;
                // A change command is issued only when a previous partner interface exists and the
                // new one sits on another node. Without a caller adapter, the partner interface
                // list adapter is used.
                if (oldRemoteListElement != null && !Equals(remoteListElementInterface.Node, oldRemoteListElement.Node))
                {
                    if (adapter == null)
                    {
                        adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner");
                    }
                    SetRemoteInterfaceCommand(adapter, propertyValue);
                }
            }

            RemoteInterface = remoteListElementInterface;

            // The partner address adapter is refreshed after the assignment, so it reads the new
            // interface.
            Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner").Refresh(PropertyChangedReason.ValueChanged, true, null);

            // InvalidId elements stay selected, but no values are written for them.
            if (RemoteInterface == null || RemoteInterface.Status == WizardInterfaceStatusType.InvalidId)
            {
                return;
            }

            IWizardDataObject remoteDataObject = Service.EditorSupport.DataContainer.DataObjectRemote;
            if (remoteDataObject != null)
            {
                if (remoteDataObject.IsTypeSafeDb)
                {
                    SetInterfaceId(remoteListElementInterface, remoteDataObject);
                }
                else
                {
                    // The false argument asks for the partner-side device ID.
                    remoteDataObject.SetValue("local_device_id", WizardBlockService.GetDeviceId(Service, false));

                    SetNextStationAddr(Service, remoteDataObject, false);
                    SetInterfaceIsUsingHigherNodeAttributeToConnPoint(RemoteInterface, remoteDataObject);
                }
            }
            // The partner's address is stored in the local data object, so it is written even when
            // no remote data object exists.
            IWizardDataObject localDataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (localDataObject != null)
            {
                SetRemoteAddress(localDataObject);
            }
        }

        /// <summary>
        /// Partner version of SetLocalInterfaceCommand. It builds the same "Wizard.ChangeInterface"
        /// command with "Local" set to false, and does nothing when either argument is null or the
        /// command processor is missing.
        /// </summary>
        private void SetRemoteInterfaceCommand(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (adapter == null || propertyValue == null)
            {
                return;
            }

            ICommandProcessor commandProcessor = Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (commandProcessor == null)
            {
                return;
            }

            ICommand command = commandProcessor.CreateCommand("Wizard.ChangeInterface");
            command.Arguments.Add("WizardPropertyAdapterBase", adapter);
            command.Arguments.Add("Object", propertyValue);
            command.Arguments.Add("PropertyAdapterHandler", this);
            command.Arguments.Add("Local", false);
            command.Arguments.Add("RequiresInputValidation", false);

            command.CommandTarget = Service.ConnectorService;

            commandProcessor.Execute(command);
        }

        /// <summary>
        /// Keeps the partner's type-safe data block in step with a new protocol. Only CPUs that
        /// support type-safe DBs are handled, and the block is rebuilt only when the protocol
        /// differs from the one stored in the remote block.
        /// </summary>
        private void SetProtocolTypeRemoteTypeSafePlc(WizardConnectionType connType)
        {
            if (Service.EditorSupport.DataContainer.DataObjectRemote == null || Service.RemoteTarget?.Target == null)
            {
                return;
            }
            // The old protocol is read before any rebuild, because the rebuild replaces
            // DataObjectRemote.
            WizardConnectionType remoteConnType =
                (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectRemote.GetValue("connectiontype");

            if (!WizardUtilities.CpuSupportsTypeSafeDBs(Service.RemoteTarget.Target)) return;
            string remoteUdtDbtype = WizardBlockUtilities.GetDbType(Service.RemoteUdt);
            // "DB" and "TCON_IP_RFC" blocks react to TCP or UDP, and "TCON_IP_v4" blocks react to
            // ISO-on-TCP. Other combinations leave the partner block unchanged.
            if (remoteUdtDbtype == "DB" || remoteUdtDbtype == "TCON_IP_RFC")
            {
                if (connType == WizardConnectionType.TCP || connType == WizardConnectionType.UDP)
                {
                    if (connType != remoteConnType)
                    {
                        SetRemoteDbForConnType();

                        // DataObjectRemote is read again here, so the connection type goes into
                        // the block that SetRemoteDbForConnType just created.
                        Service.EditorSupport.DataContainer.DataObjectRemote.SetValue("connectiontype", connType);
                    }
                }
            }
            else if (remoteUdtDbtype == "TCON_IP_v4")
            {
                if (connType == WizardConnectionType.ISOonTCP)
                {
                    if (connType != remoteConnType)
                    {
                        SetRemoteDbForConnType();

                        Service.EditorSupport.DataContainer.DataObjectRemote.SetValue("connectiontype", connType);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a protocol choice when no data layer is involved: it stores the type, switches
        /// the visible sections, and re-determines the interfaces only if the current ones no
        /// longer fit.
        /// </summary>
        private void SetProtocolTypeNoDataLayer(WizardListElementProtocol listElement)
        {
            if (listElement == null || listElement.WizardConnectionType == AdapterSelectedConnType)
            {
                return;
            }
            // Each case stores the element's own connection type.
            switch (listElement.WizardConnectionType)
            {
                case WizardConnectionType.TCP:
                    AdapterSelectedConnType = WizardConnectionType.TCP;
                    break;
                case WizardConnectionType.ISOonTCP:
                    AdapterSelectedConnType = WizardConnectionType.ISOonTCP;
                    break;
                default:
                    AdapterSelectedConnType = listElement.WizardConnectionType;
                    break;
            }

            Service.AdapterUtilities.SetSections(AdapterSelectedConnType);

            // When the current interfaces are still valid, they are kept and nothing else is
            // refreshed.
            if (CheckValidInterfaces(WizardConnectionType.Unknown, null))
            {
                return;
            }

            DetermineAndSetInterfacesFromWizardConfig();
            RefreshLocalInterfaceDependentAdapters();
        }

        /// <summary>
        /// Refreshes every adapter whose display depends on the chosen interfaces. The name says
        /// local, but partner subnet, address, port and endpoint adapters are refreshed too.
        /// </summary>
        protected void RefreshLocalInterfaceDependentAdapters()
        {
            IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnSubnetLocal");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnSubnetPartner");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnSubnetImageLocal");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.SubnetImagePartner");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnLineImage");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal");
            RefreshAdapter(adapter);

            // Partner muss auch refreshed werden
            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.LocalPort");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.RemotePort");
            RefreshAdapter(adapter);

            adapter = Service.GetDictionaryPropertyAdapter("TechFunc.EndPointNamePartner");
            RefreshAdapter(adapter);
        }

        /// <summary>
        /// Clears both data objects and the CONNECT and ADDR parameters before the interfaces are
        /// re-determined, so the new choice is made against the reset state.
        /// </summary>
        private void ResetConfigurationModeDependentValues()
        {
            Service.InitRemoteDataObject(null);
            Service.InitLocalDataObject(null);
            Service.SetParam_CONNECT(string.Empty);
            Service.SetParam_ADDR(string.Empty);
            Service.AdapterUtilities.UpdateUiPropertiesProtocolTypeAdapter();
            DetermineAndSetInterfacesFromWizardConfig();
        }

        #endregion Interface functions

        #region Private functions

        /// <summary>
        /// Returns the partner IP address stored in a data block as text, or an empty string when
        /// none is set. By default it reads the local data object, which is where the partner
        /// address is kept.
        /// </summary>
        protected string GetRemoteAddressFromUdtDb(IWizardDataObject userDataLayer = null)
        {
            IWizardDataObject localUserDataLayer = userDataLayer ?? Service.EditorSupport.DataContainer.DataObjectLocal;

            if (localUserDataLayer?.DataManager?.DbData == null)
            {
                return string.Empty;
            }

            const string valueName = "remoteaddress";
            byte[] address = null;
            // When the block has no "remoteaddress" item, address stays null and the method
            // returns an empty string.
            if (localUserDataLayer.DataManager.DbData.GetItem(valueName) != null)
            {
                Object databaseValue = localUserDataLayer.GetValue(valueName);
                byte[] remoteAddress = databaseValue as byte[];
                if (remoteAddress != null)
                {
                    address = remoteAddress;
                }
                else if (databaseValue.ToString() != "0.0.0.0" && !String.IsNullOrEmpty(databaseValue.ToString()))
                {
                    return databaseValue.ToString();
                }
                else
                {
                    // IP address is not set
                    IWizardDataObject localDataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
                    if (localDataObject?.DataManager?.DbData == null)
                    {
                        return string.Empty;
                    }
                    // The connection type chosen in the adapter wins. Only its default value makes
                    // the method read "connectiontype" from the local block.
                    WizardConnectionType connType = AdapterSelectedConnType;
                    if (connType == default(WizardConnectionType) && localDataObject.DataManager.DbData.GetItem("connectiontype") != null)
                    {
                        connType = (WizardConnectionType)localDataObject.GetValue("connectiontype");
                    }
                    string value = null;
                    // Only UDP has a fallback, which is the current value of "REM_IP_ADDR". Every
                    // other type yields an empty string.
                    if (connType == WizardConnectionType.UDP)
                    {
                        value = localUserDataLayer.DataManager.GetCurrentValue("REM_IP_ADDR");
                    }
                    return value ?? string.Empty;
                }
            }
            if (address == null)
            {
                return string.Empty;
            }
            // A byte array whose Int64 form counts as empty gives an empty string rather than a
            // formatted address.
            return WizardAddressUtilitiesIp.IsEmpty(WizardAddressUtilitiesIp.ConvertToInt64(address))
                ? string.Empty
                : WizardAddressUtilitiesIp.ConvertToString(address);
        }

        /// <summary>
        /// Sets local interface from configured connection
        /// </summary>
        internal void SetLocalInterfaceFromConfiguredConnection(IConnInfo configuredConnection)
        {
            SetInterfaceFromConfiguredConnection(configuredConnection, true);
        }

        /// <summary>
        /// Sets remote interface from configured connection
        /// </summary>
        internal void SetRemoteInterfaceFromConfiguredConnection(IConnInfo configuredConnection)
        {
            SetInterfaceFromConfiguredConnection(configuredConnection, false);
        }

        /// <summary>
        /// Sets interface from configured connection
        /// </summary>
        /// <param name="configuredConnection"></param>
        /// <param name="isLocal"></param>
        private void SetInterfaceFromConfiguredConnection(IConnInfo configuredConnection, bool isLocal)
        {
            // The interface element is assigned to the property directly, so none of
            // SetLocalInterface's refreshes, commands or data block writes run. When no element
            // with a node is found, the current interface stays.
            WizardListElementInterface interfaceListElement = GetInterfaceFromConfiguredConnection(configuredConnection, isLocal, false);
            if (interfaceListElement?.Node == null)
            {
                return;
            }
            if (isLocal)
            {
                LocalInterface = interfaceListElement;
            }
            else
            {
                RemoteInterface = interfaceListElement;
            }
        }

        /// <summary>
        /// Determines the local and remote interfaces from the wizard configuration and applies them.
        /// </summary>
        private void DetermineAndSetInterfacesFromWizardConfig()
        {
            // Both sides are determined before either is applied.
            WizardListElementInterface localInterface = DetermineInterfaceFromWizardConfig(true);
            WizardListElementInterface remoteInterface = DetermineInterfaceFromWizardConfig(false);
            IWizardPropertyAdapterBase adapter;

            // In configured-connection mode the local interface is cleared and set again even when
            // none was determined.
            if (localInterface != null || WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                LocalInterface = null; //  necessary due to handling in SetLocalInterface to avoid unnecessary refresh steps
                adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal");
                SetLocalInterface(adapter, localInterface);
                RefreshAdapter(adapter);
            }

            if (remoteInterface != null)
            {
                RemoteInterface = null;  //  necessary due to handling in SetRemoteInterface to avoid unnecessary refresh steps
                adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner");
                SetRemoteInterface(adapter, remoteInterface);
                RefreshAdapter(adapter);
            }
        }

        /// <summary>
        /// Marks the connection point with whether the interface is the higher node of a 400
        /// advanced CP. Other carriers, a null element and a data object without a connection point
        /// are skipped.
        /// </summary>
        protected void SetInterfaceIsUsingHigherNodeAttributeToConnPoint(WizardListElementInterface interfaceListElement, IWizardDataObject dataObject)
        {
            if (interfaceListElement != null && dataObject?.ConnPoint != null)
            {
                ICoreObject cpuOrSubModule = Service.Navigation.GetNodeCarrier(interfaceListElement.Node);
                if (WizardUtilities.IsInterface400CpAdvanced(cpuOrSubModule))
                {
                    // An unreadable "NodeDeviceId" falls back to -1. Example: a node ID of 2
                    // against a higher node ID of 2 writes true, and against 3 writes false.
                    int nodeId = ((IConfigObject)Service.EvvazaBasicsFacade.GetConfigObject(interfaceListElement.Node)).AttributeAccess.GetAnyAttribute("NodeDeviceId", new AttributeAccessCode(), -1);
                    int higherNodeId = Service.Utilities.FindHigherNodeIn400AdvancedCp(cpuOrSubModule);
                    WizardAttributeUtilities.GetGenericAttributeSet<IPersistentExpandoData>(dataObject.ConnPoint, true)
                                            .SetAttribute("IsUsingHigherNode", (nodeId == higherNodeId));
                }
            }
        }

        /// <summary>
        /// Sets the storage label to the connection-name heading in configured-connection mode and
        /// to the storage heading otherwise. A missing mode adapter gives the storage heading.
        /// </summary>
        private void ChangeLabel()
        {
            Control customControl = Service.ConnectorService.GetControl("TechFunc.lab_Storage");
            if (customControl == null || Service == null)
            {
                return;
            }

            WizardListElementConfigurationMode elementConfigurationMode = null;
            IWizardPropertyAdapterBase adapter = Service.BasePropertyContainer[
                "TechFunc.ConfigurationMode"] as IWizardPropertyAdapterBase;

            if (adapter != null)
            {
                elementConfigurationMode = GetConfigurationMode(adapter);
            }

            string labelText = new MultiLanguageString("Heading_Storage", typeof(Resources.Communications)).ToString();
            if (elementConfigurationMode != null &&
                elementConfigurationMode.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                labelText = new MultiLanguageString("Heading_PG_ConnectionName", typeof(Resources.Communications)).ToString();
            }

            customControl.Text = labelText;
        }

        /// <summary>
        /// Takes a "true" or "false" text from the data block and writes the establishment byte.
        /// Only two pairs act: an adapter value of "1" with "true" writes 0x00, and "0" with
        /// "false" writes 0x01. Every other combination, and an empty string, does nothing.
        /// </summary>
        private void SetActiveEstablishmentFromDb(string newValue)
        {
            if (String.IsNullOrEmpty(newValue))
            {
                return;
            }
            IWizardPropertyAdapterBase adapter = Service.BasePropertyContainer["TechFunc.ActiveConnection"] as IWizardPropertyAdapterBase;
            if (adapter == null)
            {
                return;
            }

            string currentValue = adapter.PropertyValue.ToString();
            if (currentValue == "1" && newValue == "true")
            {
                SetActiveEstablishment(adapter, (byte)0x00);
            }
            else if (currentValue == "0" && newValue == "false")
            {
                SetActiveEstablishment(adapter, (byte)0x01);
            }
        }

        /// <summary>
        /// Reports whether a target is one of the two unspecific controller types, matched by full
        /// type name. A null target counts as known.
        /// </summary>
        protected static bool IsUnknownTarget(ICoreObject target)
        {
            if (target == null)
            {
                return false;
            }

            IObjectTypeInfo type = target.GetObjectType();
            return type.FullName.Equals("Siemens.Automation.DomainModel.UnspecificClassicControllerTargetData") ||
                   type.FullName.Equals("Siemens.Automation.DomainModel.UnspecificPlusControllerTargetData");
        }

        /// <summary>
        /// Checks whether an interface node can carry the given protocol. Missing node data or a
        /// missing interface is not rejected, and protocols without a case pass.
        /// </summary>
        private bool CheckNodeOnProtocolType(INodeData nodeData, IConfigObject localInterface, WizardConnectionType connType)
        {
            if (nodeData == null || localInterface == null)
            {
                return true;
            }

            int nodeType = nodeData.NodeType;

            switch (connType)
            {
                case WizardConnectionType.FDL:
                    if (nodeType != (int)InterfaceNodeType.Subnet_MPI_PBIE)
                    {
                        return false;
                    }
                    break;

                // ISO needs a successful read of "NodeMacProtocolUsed" with the value true. A
                // failed read rejects the node even if the value is true.
                case WizardConnectionType.ISO:
                    AttributeAccessCode accessCode = new AttributeAccessCode();
                    bool nodeMacProtocolUsed = localInterface.AttributeAccess.GetAnyAttribute(
                        "NodeMacProtocolUsed", accessCode, false
                    );

                    if (accessCode.Code != AttributeAccessCode.AccessCode.Success)
                    {
                        return false;
                    }

                    if (!nodeMacProtocolUsed)
                    {
                        return false;
                    }
                    break;

                case WizardConnectionType.TCP:
                    // A virtual ISO-on-TCP node is accepted for TCP only when a partner target
                    // exists and is of the unspecific type.
                    if (nodeType == (int)InterfaceNodeType.VirtIsoOnTcpNode)
                    {
                        return Service.RemoteTarget != null && Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific;
                    }

                    if (nodeType != (int)InterfaceNodeType.WindowsEthernetNode)
                    {
                        return false;
                    }
                    break;

                case WizardConnectionType.ISOonTCP:
                case WizardConnectionType.UDP:
                    if (nodeType != (int)InterfaceNodeType.WindowsEthernetNode)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Replaces the partner data block with a fresh one for the current protocol, keeping the
        /// old storage name, connection ID and connection point. It is skipped when the known
        /// partner CPU lacks type-safe DB support or there is no partner UDT; a missing partner
        /// target does not stop it.
        /// </summary>
        private void SetRemoteDbForConnType()
        {
            if (((Service.RemoteTarget.Target != null) && !WizardUtilities.CpuSupportsTypeSafeDBs(Service.RemoteTarget.Target)) ||
                (Service.RemoteUdt == null))
            {
                return;
            }

            IWizardPropertyAdapterBase remoteStorageAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.StoragePartner");
            // Storage name and connection ID are captured before the old block is deleted, because
            // both are read from the current block through its adapters.
            string oldRemoteStorage = GetRemoteStorage(remoteStorageAdapter);

            IWizardPropertyAdapterBase remoteConnectionIdAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnectionIDPartner");
            string oldRemoteConnectionID = GetConnectionIdRemote(remoteConnectionIdAdapter);

            ICoreObject remoteConnPoint = Service.EditorSupport.DataContainer.DataObjectRemote.ConnPoint;
            //remove block eventHandler before creating new DB
            Service.BlockService.RemoveBlockEventHandler(Service.RemoteUdt.GetTarget());
            CommandDeleteDB(Service.RemoteUdt);
            // The old data object is dropped before the new block exists, so nothing keeps
            // pointing at the deleted one.
            Service.InitRemoteDataObject(null);
            // A global DB is created when the local data object is global; otherwise a UDT-based
            // partner block is created under the old storage name.
            ICoreObject newRemoteUdt = Service.EditorSupport.DataContainer.DataObjectLocal.IsGlobalDb ? CreateGlobalDB(Service.RemoteTarget.Target, oldRemoteStorage, false) : Service.BlockService.CreateRemoteUdtDb(oldRemoteStorage);
            // The new block's auto-delete flag is switched off.
            if (WizardUtilities.GetAutoDeleteDb(newRemoteUdt))
            {
                WizardUtilities.SetAutoDeleteDb(newRemoteUdt, false);
            }
            Service.SetRemoteDataObject(WizardDataObject.CreateDataObject(Service, newRemoteUdt, DataLayerPartner.Remote, remoteConnPoint, true));
            // The event handler is installed again only on the new block's target.
            Service.BlockService.InstallBlockEventHandler(Service.RemoteUdt.GetTarget());

            // The adapter is fetched again, and the connection ID is read from the new block.
            remoteConnectionIdAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.ConnectionIDPartner");
            string newConnectionID = GetConnectionIdRemote(remoteConnectionIdAdapter);
            // The old ID is put back unless it was "0" or already matches. Example: old "5" and
            // new "1" sets the ID back to "5".
            if (oldRemoteConnectionID != "0" && oldRemoteConnectionID != newConnectionID)
            {
                SetConnectionIdRemote(remoteConnectionIdAdapter, oldRemoteConnectionID);
            }

            // The partner interface ID is written into the new block, which starts without one.
            IWizardDataObject newDataObject = Service.EditorSupport.DataContainer.DataObjectRemote;
            if (newDataObject != null)
            {
                SetInterfaceId(RemoteInterface, newDataObject);
            }
        }

        #endregion Private functions
    }
    #endregion
}
