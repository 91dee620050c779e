/*
 * Loads and configures the connection settings of a communication wizard handler. It reads the
 * configuration mode, the local interface and the remote target, UDT and interface out of the
 * local data object in the service's data container, and falls back to wizard defaults when no
 * data object exists yet. Configured connections are linked by a numeric connection ID:
 * GetConfiguredConn looks up a connection point by ID and protocol, FindDbForConfiguredConnection
 * searches for instance DBs whose "id" value matches, and SetConfiguredConnectionToDataLayer
 * writes the link into the data object and then refreshes both interfaces and the dependent
 * adapters. CheckValidInterfaces checks that the local interface's node type fits the DB type and
 * protocol, and GetProtocolTypeList builds the protocol choices. The state these methods share is
 * the data container plus the handler's WizardConfigurationMode, LocalInterface, RemoteInterface
 * and RemoteTobObject.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ConfigurationStrategy;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;
using TypeConverter = System.ComponentModel.TypeConverter;
using ITypeDescriptorContext = System.ComponentModel.ITypeDescriptorContext;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Base class for all handlers of a ui propertie adapter
    /// </summary>
    internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler
    {
        #region internal methods
        /// <summary>
        /// Reads the used configuration mode out of the local data block
        /// </summary>
        internal void LoadConfigurationMode()
        {
            // Without a local data object the mode cannot be read, so an Unknown mode becomes
            // UseProgrammableDataBlocks and a mode that was already chosen is kept.
            var dataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (dataObject == null)
            {
                if(WizardConfigurationMode == WizardConfigurationModeType.Unknown)
                {
                    WizardConfigurationMode = WizardConfigurationModeType.UseProgrammableDataBlocks;
                }
                return;
            }


            // When a data object exists, it alone decides the mode and overwrites any earlier one:
            // a configured-connection DB gives UseConfiguredConnection and any other DB gives
            // UseProgrammableDataBlocks.
            WizardConfigurationMode = dataObject.IsConfiguredConnectionDb ?
                                        WizardConfigurationModeType.UseConfiguredConnection :
                                        WizardConfigurationModeType.UseProgrammableDataBlocks;
        }

        /// <summary>
        /// Sets the correct setting strategy for the selected configuration type.
        /// </summary>
        /// <param name="type"></param>
        private void SetConfigurationModeStrategy(WizardConfigurationModeType type)
        {
            // Any mode other than UseConfiguredConnection, Unknown included, gets the
            // programmed-connection strategy. Each call replaces m_ConfigurationStrategy with a
            // new strategy bound to this handler.
            if (type == WizardConfigurationModeType.UseConfiguredConnection)
            {
                m_ConfigurationStrategy = new ConfiguredConnectionStrategy(this);
            }
            else
            {
                m_ConfigurationStrategy = new ProgrammedConnectionStrategy(this);
            }
        }

        /// <summary>
        /// Reads the interface out of the the local setting
        /// (either out of configuration or out of the data block)
        /// </summary>
        internal void LoadLocalInterface()
        {
            var dataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (dataObject == null)
            {
                // With no data object the interface comes from the wizard configuration; both
                // fallback calls in this method pass true.
                LocalInterface = DetermineInterfaceFromWizardConfig(true);
                return;
            }

            // An interface stored in the data object takes precedence. If there is none, a
            // configured-connection DB leaves LocalInterface null, while a programmable DB falls
            // back to the wizard configuration.
            LocalInterface = dataObject.GetLocalInterface()
                             ?? (dataObject.IsConfiguredConnectionDb ? null : DetermineInterfaceFromWizardConfig(true));
        }

        /// <summary>
        /// Reads the existing remote data (remote partner, TO, interface)
        /// out of the local data object
        /// </summary>
        internal void LoadRemoteData()
        {
            var dataContainer = Service.EditorSupport.DataContainer;

            // No local data object means there is nothing to load. Only when
            // IsCpuTypeBaseWinAc1500 holds for the local target is the remote target set, to an
            // unspecific target; all other remote values keep their current state.
            if (dataContainer.DataObjectLocal == null)
            {
                // no set up db has yet been used, so the Remote target can only be the default value
                // if WinAC
                if (WizardUtilities.IsCpuTypeBaseWinAc1500(Service.EditorSupport.DataContainer.LocalTarget))
                {
                    dataContainer.RemoteTarget = WizardControllerTarget.CreateUnspecificTarget();
                }
                return; // if no data exist should be returned immediately
            }

            // Remote target is saved in the dataBock
            WizardControllerTarget myRemoteTarget = dataContainer.DataObjectLocal.GetRemoteTarget();

            // The calls run in this order: the target and UDT are handed to Service first, and
            // only then does LoadRemoteInterface read the data container's remote target and
            // remote data object.
            ICoreObject remoteUdt = dataContainer.DataObjectLocal.GetRemoteUdt();
            LoadRemoteTarget(myRemoteTarget);
            LoadRemoteUdt(remoteUdt);
            LoadRemoteInterface();
        }

        private void LoadRemoteTarget(WizardControllerTarget remoteTarget)
        {
            Service.RemoteTarget = remoteTarget;
        }

        private void LoadRemoteUdt(ICoreObject remoteUdt)
        {
            // The remote data object is initialised even when remoteUdt is null. RemoteTobObject
            // follows the UDT and is null when there is no UDT.
            Service.InitRemoteDataObject(remoteUdt);
            RemoteTobObject = (remoteUdt == null) ? null
                                                  : new TOBusinessLogicObject(remoteUdt, Service.EditorSupport);
        }

        /// <summary>
        /// Sets remote node if it had been selected
        /// </summary>
        protected void LoadRemoteInterface()
        {
            var dataContainer = Service.EditorSupport.DataContainer;

            var remoteDataObject = dataContainer.DataObjectRemote;
            var wizardDataObject = dataContainer.DataObjectLocal;
            var remoteTarget = dataContainer.RemoteTarget;

            // Without a remote target no interface can be resolved, so RemoteInterface keeps its
            // previous value.
            if (remoteTarget == null)
            {
                return;
            }

            ICoreObject targetCoreObject = remoteTarget.Target;

            // For a configured-connection DB, the remote interface comes from the configured
            // connection's remote node (isLocal false), not from the remote block. If there is
            // neither such a DB nor a remote data object, RemoteInterface is left unchanged.
            if (wizardDataObject != null && wizardDataObject.IsConfiguredConnectionDb)
            {
                IConnInfo currentConn = wizardDataObject.GetConnInfo();
                RemoteInterface = GetInterfaceFromConfiguredConnection(currentConn, false);
            }
            else if (remoteDataObject != null)
            {
                WizardListElementInterface wizardListElementInterface;
                // A type-safe DB stores the interface as a logical address in InterfaceID, which
                // is looked up in the remote target's logical container. An address that is not
                // found gives an element with KeepInterfaceError status instead of null.
                if (remoteDataObject.IsTypeSafeDb)
                {
                    var logicalContainer = targetCoreObject.GetLinkedObject(BaseDeviceItemData.LogicalContainer);
                    int laddr = remoteDataObject.GetValue<int>("InterfaceID");
                    wizardListElementInterface = Service.Utilities.GetInterfaceListElementByLaddr(laddr, logicalContainer)
                                                 ?? new WizardListElementInterface(WizardInterfaceStatusType.KeepInterfaceError);
                }
                else
                {
                    // A DB that is not type-safe is resolved by the utilities from the remote
                    // target's core object and the raw remote data object.
                    wizardListElementInterface = Service.Utilities.GetInterfaceFromNonTypesafeDb(targetCoreObject, remoteDataObject);
                }
                RemoteInterface = wizardListElementInterface;
            }
        }

        /// <summary>
        /// Check Interfaces and Protocol Type
        /// </summary>
        /// <param name="wizardConnectionType"></param>
        /// <param name="localInterface">Only to be used in a connection creation process in order to over</param>
        /// <returns></returns>
        internal bool CheckValidInterfaces(WizardConnectionType wizardConnectionType = WizardConnectionType.Unknown,
            WizardListElementInterface localInterface = null)
        {
            // The result starts as true and can only be cleared. A missing local interface passes
            // without any check.
            bool checkOk = true;

            var dataContainer = Service.EditorSupport.DataContainer;
            INodeData nodeData = null;
            WizardDbType wizardDbType = WizardDbType.Undefined;
            IWizardPropertyAdapterBase interfaceListLocalAdapter
                = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal");

            // The DB type, and the protocol from the ProtocolType adapter when no connection type
            // was passed, are read only when a local data object exists. Otherwise wizardDbType
            // stays Undefined and no case of the switch below applies.
            if (dataContainer.DataObjectLocal != null)
            {
                wizardDbType = dataContainer.DataObjectLocal.DataManager.DbType;

                // when 'wizardConnectionType' is not valid, protocol type is set again if exists
                if (wizardConnectionType == WizardConnectionType.Unknown)
                {
                    IWizardPropertyAdapterBase protocolTypeAdapter
                        = Service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType");
                    WizardListElementProtocol protocol = (WizardListElementProtocol)GetProtocolType(protocolTypeAdapter);
                    if (protocol != null)
                    {
                        wizardConnectionType = protocol.WizardConnectionType;
                    }
                }
            }

            // A passed local interface overrides the selection of the local interface list
            // adapter, so an interface can be checked before it is selected.
            if (localInterface == null)
            {
                localInterface = GetLocalInterface(interfaceListLocalAdapter);
            }

            if (localInterface == null)
            {
                return true;
            }

            if (localInterface.Node != null)
            {
                // A node without INodeData fails the check. Otherwise the DB type decides:
                // TCON_FDL requires a DpmMasterNode, TCON_IP_v4 and TCON_IP_RCV forbid one, and
                // TCON_Configured requires one for FDL and forbids it for every other connection
                // type.
                nodeData = localInterface.Node.GetAttributeSet(typeof(INodeData), false) as INodeData;

                if (nodeData == null)
                {
                    checkOk = false;
                }
                else
                {
                    // Example: a TCON_Configured DB with connection type TCP on a DpmMasterNode
                    // gives false, while the same node with FDL passes. Undefined and any unlisted
                    // DB type leave the result true.
                    switch (wizardDbType)
                    {
                        case WizardDbType.TCON_Configured:

                            if (wizardConnectionType == WizardConnectionType.FDL)
                            {
                                if (nodeData.NodeType != NodeType.DpmMasterNode) // no FDL Interface
                                {
                                    checkOk = false;
                                }
                            }
                            else
                            {
                                if (nodeData.NodeType == NodeType.DpmMasterNode) // FDL Interface not for non FDL connections
                                {
                                    checkOk = false;
                                }
                            }
                            break;
                        case WizardDbType.TCON_FDL:
                            if (nodeData.NodeType != NodeType.DpmMasterNode)
                            {
                                checkOk = false;
                            }
                            break;
                        case WizardDbType.TCON_IP_v4:
                        case WizardDbType.TCON_IP_RCV:
                            if (nodeData.NodeType == NodeType.DpmMasterNode)
                            {
                                checkOk = false;
                            }
                            break;
                    }
                }


            }

            // This second check uses AdapterSelectedConnType, not wizardConnectionType, and runs
            // only if the node checks passed. nodeData can still be null here when the interface
            // has no node.
            if (checkOk && AdapterSelectedConnType != WizardConnectionType.Unknown)
            {
                checkOk = CheckNodeOnProtocolType(nodeData, Service.EvvazaBasicsFacade.GetConfigObject(localInterface.Node), AdapterSelectedConnType);
            }

            return checkOk;
        }

        /// <summary>
        /// Returns the DB name for a configured connection name. If the connection exists and an
        /// instance DB with its ID is found, that DB's core name is returned, or an empty string
        /// when it has no core attributes. Otherwise the name derived from the CONNECT parameter is
        /// returned, but only if a UDT with that name exists on the local target; if not, the
        /// result is null.
        /// </summary>
        internal string FindDbNameForConfiguredConnection(string configuredConnectionName)
        {
            ICoreObject target = Service.EditorSupport.DataContainer.LocalTarget;
            string connectName = string.Empty;

            IConnInfo currentConn = Service.Utilities.GetConnInfoForConnName(target, string.Empty, configuredConnectionName);
            
            if (currentConn != null)
            {
                // The CONNECT parameter is read only when the connection exists; otherwise
                // connectName keeps its initial empty value for the fallback below.
                connectName = Service.GetParam_CONNECT();
                var coreObject = FindDbForConfiguredConnection(target, currentConn);
                if (coreObject != null)
                {
                    var coreAttrs = coreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
                    if (coreAttrs != null)
                    {
                        return coreAttrs.Name;
                    }
                    return string.Empty;
                }
            }

            // This fallback is reached when the connection is not found or no instance DB carries
            // its ID. Its result is either the trimmed name or null.
            string connDbName = WizardStringUtilities.TrimConnectParamConnectionDataSuffix(connectName);
            if (Service.BlockService.TryToGetUdt(target, connDbName) != null)
            {
                return connDbName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the instance DB whose id value equals the ConnId of the connection's local
        /// connection point. It returns null if the target, the connection or its local point is
        /// missing, if the ID is negative, or if no DB matches.
        /// </summary>
        internal ICoreObject FindDbForConfiguredConnection(ICoreObject target, IConnInfo currentConn)
        {
            if (target == null
                || currentConn?.LocalConnPoint == null)
            {
                return null;
            }

            // ConnId defaults to -1 when the attribute is absent, and the check below turns that
            // into a null result.
            long connID = ((IConfigObject)currentConn.LocalConnPoint).AttributeAccess.GetAnyAttribute<long>("ConnId", new AttributeAccessCode(), -1);
            if (connID < 0)
            {
                return null;
            }

            // UDP connection points are searched among Global_DB instances and every other
            // connection type among TCON_Configured instances. The same name test picks the
            // matching reader for the id value below. The enumeration is disposed when the search
            // ends, including the early return on a match.
            using (var udtInstances = currentConn.ConnNameVersion.Name == "UdpConnectionPoint" ? Service.BlockService.GetUdtInstanceDbs(target, "Global_DB") : Service.BlockService.GetUdtInstanceDbs(target, "TCON_Configured"))
            {
                if (udtInstances == null)
                {
                    return null;
                }

                foreach (ICoreObject item in udtInstances)
                {
                    int parsedValue;
                    // Values that IECPLNumberToInt cannot parse are skipped, and the first DB
                    // whose parsed id equals connID is returned. For example, ConnId 5 matches the
                    // first DB whose id parses to 5.
                    if (WizardStringUtilities.IECPLNumberToInt(currentConn.ConnNameVersion.Name == "UdpConnectionPoint" ? WizardBlockUtilities.GetValueFromGlobalDb(item, "id") : WizardBlockUtilities.GetValueFromStandardDb(item, "id"), out parsedValue))
                    {
                        if (parsedValue == connID)
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the interface's logical address into interfaceID of a type-safe data object. It
        /// returns without a change when the element has no node, the data object is missing or not
        /// type-safe, the node has no submodule, or no address can be read.
        /// </summary>
        protected void SetInterfaceId(WizardListElementInterface interfaceElement, IWizardDataObject dataObject)
        {
            if (interfaceElement?.Node == null || dataObject == null || !dataObject.IsTypeSafeDb)
            {
                return;
            }
            var subModule = Service.Navigation.GetSubModule(interfaceElement.Node);
            if (subModule == null)
            {
                return;
            }
            uint laddr;
            if (!Service.Utilities.GetLaddrFromInterfaceModule(subModule, out laddr))
            {
                return;
            }

            // The data object's side picks which UseClusterIp flag applies: a Remote DB uses
            // RemoteInterface and any other DB uses LocalInterface. With the flag set, the address
            // comes from LaddrofHInterface instead of the submodule's own address.
            laddr = dataObject.DbDataLayerPartner == DataLayerPartner.Remote ? (RemoteInterface.UseClusterIp ?
                Service.Utilities.LaddrofHInterface(subModule) : laddr) : (LocalInterface.UseClusterIp ?
                Service.Utilities.LaddrofHInterface(subModule) : laddr);

            // The value is written only when it differs from the stored one, which leaves the data
            // object untouched when nothing changed.
            if (Convert.ToUInt16(dataObject.GetValue("interfaceID")) != laddr)
            {
                dataObject.SetValue("interfaceID", laddr);
            }
        }

        /// <summary>
        /// Picks the entry of the local or partner interface list that matches the configured
        /// connection's local or remote node, and can also select that entry in the adapter.
        /// </summary>
        protected WizardListElementInterface GetInterfaceFromConfiguredConnection(IConnInfo configuredConnection
            , bool isLocal, bool setAsInterface = false)
        {
            if (configuredConnection == null)
            {
                return null;
            }

            IWizardPropertyAdapterBase interfaceListLocalAdapter
                = Service.GetDictionaryPropertyAdapter(isLocal ? "TechFunc.InterfaceListLocal" : "TechFunc.InterfaceListPartner");
            // The standard values of the chosen list adapter are the candidates; a null collection
            // gives a null result.
            StandardValuesCollection interfaceListLocal = (StandardValuesCollection)interfaceListLocalAdapter.TypeConverter.GetStandardValues();

            if (interfaceListLocal == null)
            {
                return null;
            }

            // In offline mode it may occur that both local and remote target need to point to the same target (no cross target connections are possible in offline mode)
            if (IsUnknownTarget(Service.EditorSupport.DataContainer.LocalTarget))
            {
                // With an unknown local target the node match is skipped, and the result comes
                // from GetLocalInterface with the adapter chosen by isLocal.
                return GetLocalInterface(interfaceListLocalAdapter);
            }

            WizardListElementInterface defaultInterface = null;
            IConfigBase usedInterfaceConfigBase = isLocal ? configuredConnection.LocalNode : configuredConnection.RemoteNode;
            int interfaceListCount = interfaceListLocal.Count;
            // An empty list gives a new element with Keep status instead of null.
            if (interfaceListCount == 0)
            {
                return new WizardListElementInterface(WizardInterfaceStatusType.Keep);
            }
            for (int i = 0; i < interfaceListCount; i++)
            {
                defaultInterface = (WizardListElementInterface)interfaceListLocal[i];
                // An entry without a node matches at once, so it wins over any later entry whose
                // node matches. Otherwise the entry whose node equals the connection node's core
                // object is returned, and with setAsInterface it also becomes the adapter's value.
                if (defaultInterface.Node == null
                    || (usedInterfaceConfigBase != null && defaultInterface.Node.Equals(usedInterfaceConfigBase.CoreObject)))
                {
                    if (setAsInterface)
                    {
                        interfaceListLocalAdapter.PropertyValue = defaultInterface;
                    }
                    return defaultInterface;
                }
            }
            // When nothing matches, the last entry of the list is returned rather than null, and
            // it is not set on the adapter.
            return defaultInterface;
        }
        #endregion internal methods

        #region private methods
        /// <summary>
        /// Changes the WizardConfigurationMode and saves the mode in the data block
        /// (only in storage radio button changed handler)
        /// </summary>
        /// <param name="configurationModeType"></param>
        private void ChangeConfigurationMode(WizardConfigurationModeType configurationModeType)
        {
            // Switching to programmable data blocks resets an FDL or ISO connection type to TCP
            // and passes it to the protocol setter; GetProtocolTypeList below never offers FDL or
            // ISO.
            if (configurationModeType == WizardConfigurationModeType.UseProgrammableDataBlocks)
            {
                // Selecting the mode that is already active returns before the adapter refresh and
                // the label change.
                if (WizardConfigurationMode == WizardConfigurationModeType.UseProgrammableDataBlocks)
                {
                    return;
                }

                if (AdapterSelectedConnType == WizardConnectionType.FDL || AdapterSelectedConnType == WizardConnectionType.ISO)
                {
                    AdapterSelectedConnType = WizardConnectionType.TCP;
                    SetProtocolType(null, AdapterSelectedConnType);
                }
                WizardConfigurationMode = WizardConfigurationModeType.UseProgrammableDataBlocks;
            }
            else if (configurationModeType == WizardConfigurationModeType.UseConfiguredConnection)
            {
                if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
                {
                    return;
                }
                WizardConfigurationMode = WizardConfigurationModeType.UseConfiguredConnection;
            }
            // A mode value handled by neither branch, such as Unknown, changes nothing but still
            // refreshes the configuration mode adapter and the label.
            var configurationModeAdapter
                = Service.GetDictionaryPropertyAdapter("TechFunc.ConfigurationMode");
            RefreshAdapter(configurationModeAdapter);
            ChangeLabel();
        }

        #region ConfiguredConnection
        /// <summary>
        /// Links a configured connection to the local data object, whose DB data must be
        /// TCON_Configured. A block connection point has its virtual connection ID written to id.
        /// Any other object instead causes the connection to be looked up again from the id already
        /// stored in the DB.
        /// </summary>
        internal void SetConfiguredConnectionToDataLayer(ICoreObject configuredConnection)
        {
            AttributeAccessCode connIDAttrAttrAccess = new AttributeAccessCode();
            if (configuredConnection == null || Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            if (!(Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData is TCON_Configured))
            {
                return;
            }

            var idTag = Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("id");

            long connID = -1;

            // ConnIdVirtual is read as a string and converted to a number. A missing attribute
            // gives -1, which is replaced by the settings' default connection ID before it is
            // written to id.
            if (configuredConnection.IsTypeOf(BlockConnectionPointData.FullName))
            {
                if (Service.EvvazaBasicsFacade == null)
                {
                    return;
                }
                IConfigBase confObj = Service.EvvazaBasicsFacade.GetConfigObject(configuredConnection);
                Service.EditorSupport.DataContainer.DataObjectLocal.SetConfiguredConnPoint(configuredConnection);
                connID = Convert.ToInt64(((IConfigObject)confObj).AttributeAccess.GetAnyAttribute<string>("ConnIdVirtual", connIDAttrAttrAccess, "-1"));
                if (connID < 0)
                {
                    connID = Service.SettingsService.DefaultConnectionId;
                }
                Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("id", connID);
            }
            else
            {
                // In this branch configuredConnection only triggers a reload. The connection is
                // found from the short id stored in the DB, and an id of 0 ends the method with
                // nothing changed.
                if (idTag == null)
                {
                    return;
                }
                connID = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue<short>("id");
                if (connID == 0)
                {
                    return; // Shouldn't occur
                }
                var localMachine = Service.EvvazaBasicsFacade.GetConfigObject(Service.EditorSupport.DataContainer.LocalTarget);
                // The lookup passes checkProtocol false, so GetConfiguredConn searches by id
                // regardless of the stored connection type. This branch also forces the
                // UseConfiguredConnection mode.
                Service.EditorSupport.DataContainer.DataObjectLocal.SetConfiguredConnPoint(GetConfiguredConn(localMachine.ConfigObject, connID, false));
                WizardConfigurationMode = WizardConfigurationModeType.UseConfiguredConnection;
            }


            // set local device
            var confConnPoint = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
            // Both branches end here: the connection now stored in the data object sets the local
            // and then the remote interface, after which the configuration mode and protocol
            // adapters are updated.
            SetLocalInterfaceFromConfiguredConnection(confConnPoint);
            SetRemoteInterfaceFromConfiguredConnection(confConnPoint);

            Service.AdapterUtilities.UpdateUiPropertiesConfigurationModeAdapter();
            Service.AdapterUtilities.DependenciesProtocolType();
        }
        #endregion ConfiguredConnection
        #endregion private methods

        #region public methods
        /// <summary>
        /// Determine the list of protocols connections from the choosen connection mode.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual StandardValuesCollection GetProtocolTypeList(ITypeDescriptorContext context)
        {
            // TCP is always offered. ISOonTCP is added only when both partners' firmware supports
            // it, and CONFIGURED_CONNECTION only in configured-connection mode on a CPU for which
            // neither IsCpuTypeBaseEt200Sp nor IsCpuTypeBaseWinAc1500 holds.
            ICoreObject localCoreObject = m_Service.EditorSupport.DataContainer.LocalTarget;
            var protocolTypeEnumList = new List<WizardListElementProtocol> { new WizardListElementProtocol(WizardConnectionType.TCP, m_Service) };

            if (m_Service.Utilities.LocalAndRemotePartnerFirmwareSupportsIsoOnTcp())
            {
                protocolTypeEnumList.Add(new WizardListElementProtocol(WizardConnectionType.ISOonTCP, m_Service));
            }

            if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection
                && (!WizardUtilities.IsCpuTypeBaseEt200Sp(localCoreObject))
                && (!WizardUtilities.IsCpuTypeBaseWinAc1500(localCoreObject)))
            {
                protocolTypeEnumList.Add(new WizardListElementProtocol(WizardConnectionType.CONFIGURED_CONNECTION, m_Service));
            }

            // UDP is appended last in every case except a TSEND_C or TRCV_C support class on a CPU
            // without type-safe DB support, where the list ends before UDP. For example, TSEND_C
            // in configured-connection mode on such a CPU offers TCP, possibly ISOonTCP, and
            // CONFIGURED_CONNECTION.
            if (Service.EditorSupport != null)
            {
                if (Service.EditorSupport.SupportClassComment == "TSEND_C"
                    || Service.EditorSupport.SupportClassComment == "TRCV_C")
                {
                    if (!WizardUtilities.CpuSupportsTypeSafeDBs(localCoreObject))
                    {
                        return new StandardValuesCollection(protocolTypeEnumList);
                    }
                }
            }

            protocolTypeEnumList.Add(new WizardListElementProtocol(WizardConnectionType.UDP, m_Service));
            return new StandardValuesCollection(protocolTypeEnumList);
        }

        /// <summary>
        /// Looks up a configured connection on the target by ID. With checkProtocol, the local data
        /// object's stored connectiontype picks the connection point type. Without it, the ID is
        /// searched across all types, unless the ID is 0 and the adapter has a connection type
        /// selected, in which case that type is used.
        /// </summary>
        internal IConnInfo GetConfiguredConn(IConfigBase targetConfigObject, long connId, bool checkProtocol = true)
        {
            IConnInfo connInfo = null;
            WizardConnectionType wizardConnectionType = WizardConnectionType.Unknown;

            if (Service.EditorSupport.DataContainer.DataObjectLocal != null & checkProtocol)
            {
                wizardConnectionType = (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            }
            // If the untyped search finds nothing, wizardConnectionType is still Unknown, so the
            // switch matches no case and null is returned.
            if (!checkProtocol)
            {
                if (connId == 0 && AdapterSelectedConnType != WizardConnectionType.Unknown)
                {
                    wizardConnectionType = AdapterSelectedConnType;
                }
                else
                {
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, null, connId);
                }
                if (connInfo != null)
                {
                    return connInfo;
                }
            }
            // Unknown, and any type without a case here, leaves connInfo as it is.
            switch (wizardConnectionType)
            {
                case WizardConnectionType.ISOonTCP:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "IsoOnTcpConnectionPoint", connId);
                    break;
                case WizardConnectionType.FDL:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "FdlConnectionPoint", connId);
                    break;
                case WizardConnectionType.TCP:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "TcpConnectionPoint", connId);
                    break;
                case WizardConnectionType.ISO:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "IsoConnectionPoint", connId);
                    break;
                case WizardConnectionType.UDP:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "UdpConnectionPoint", connId);
                    break;
                // A configured-connection type tries the point types in a fixed order (ISO on TCP,
                // FDL, TCP, ISO, then UDP) and keeps the first match.
                case WizardConnectionType.CONFIGURED_CONNECTION:
                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "IsoOnTcpConnectionPoint", connId);
                    if (connInfo == null)
                    {
                        connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "FdlConnectionPoint", connId);
                        if (connInfo == null)
                        {
                            connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "TcpConnectionPoint", connId);
                            if (connInfo == null)
                            {
                                connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "IsoConnectionPoint", connId);
                                if (connInfo == null)
                                {
                                    connInfo = Service.Utilities.GetConnInfoForConnId(targetConfigObject.CoreObject, "UdpConnectionPoint", connId);
                                }
                            }
                        }
                    }
                    break;
            }
            return connInfo;
        }

        /// <summary>
        /// Gets the value for the local storage combobox which have format description value.
        /// </summary>
        /// <param name="adapter">The UI property adapter</param>
        /// <returns>An list element interface</returns>
        public WizardListElementStorage GetLocalStorage(IWizardPropertyAdapterBase adapter)
        {
            // Read-only states are updated on every call, before the storage value is worked out.
            Service.ConnectorService?.SetPropertyReadOnlyState();
            var dataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            // Without a data object the storage combobox shows an empty entry.
            if (dataObject == null)
            {
                return new WizardListElementStorage(String.Empty);
            }

            // Outside configured-connection mode, or when the data object has no connection, the
            // entry is the data object's own block.
            if (Service.EditorSupport.DataContainer.ConfigurationMode != WizardConfigurationModeType.UseConfiguredConnection
                || dataObject.GetConnInfo() == null)
            {
                return new WizardListElementStorage(dataObject.CoreObject);
            }

            var localPoint = dataObject.GetConnInfo().LocalConnPoint.CoreObject;
            if (localPoint == null)
            {
                return new WizardListElementStorage(dataObject.CoreObject);
            }
            // In configured-connection mode the entry shows the ConnName from the local point's
            // persistent expando data. A missing ConnName returns null, while missing expando data
            // gives an empty entry.
            var attrSet = localPoint.GetAttributeSet(typeof(IPersistentExpandoData)) as IGenericAttributeSet;

            if (attrSet != null)
            {
                var connName = attrSet.GetAttribute("ConnName");
                if (connName == null)
                {
                    return null;
                }
                else
                {
                    return new WizardListElementStorage(connName.ToString());
                }
            }
            else
            {
                return new WizardListElementStorage(string.Empty);
            }
        }

        /// <summary>
        /// Get the remote UDT name out of the remote data object
        /// </summary>
        public string GetRemoteStorage(IWizardPropertyAdapterBase adapter)
        {
            /* It is reasonable to let the remote UDT empty in the following cases:
             * -	If the TSend/TRecv is not configured with the Wizard
             * -	In the standard S7 mode the remote is uncorrelated and no remote UDT can be configured
             * It may also be empty before the correct remote target is selected */
            if (Service.RemoteUdt == null)
            {
                return string.Empty;
            }

            // RemoteTobObject is created here only when LoadRemoteUdt has not already set it. Both
            // it and the returned name are taken from Service.RemoteUdt.
            if (RemoteTobObject == null)
            {
                RemoteTobObject = new TOBusinessLogicObject(Service.RemoteUdt, Service.EditorSupport);
            }
            return WizardBlockUtilities.GetUdtDbName(Service.RemoteUdt);
        }

        #endregion public methods
    }
}
