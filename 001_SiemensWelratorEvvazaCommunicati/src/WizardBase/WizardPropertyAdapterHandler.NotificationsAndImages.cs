using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using IDbIdent = Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident.IDBBlock;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler
    {
        #region Public Methods

        /// <summary>
        /// Initialize remote partner information
        /// </summary>
        internal void InitRemotePartner()
        {
            // Nothing here can work without the external property-page caller, so the method
            // leaves the remote partner untouched when it is absent.
            if (this.Service.PropertyPageSupport.EnvironmentCaller == null)
            {
                return;
            }

            IWizardDataContainer dataContainer = this.Service.EditorSupport.DataContainer;

            // workaround:
            // in wizard mode, when the block was inserted and the wizard called afterwards, do not exist udt. In this case, we need to set
            // remote target as unknown rather than return current target (because it's inserted connection, not configured T_CONN) or to preserve the remote target (if it is second call because insert another block or swap interface).
            // except if it is win AC
            if (!this.Service.LocalUdtDBExists())
            {
                // Only when no local UDT DB exists: the CONNECT adapter is asked for its local
                // storage to tell an inserted block (no storage yet) from one that was already
                // configured.
                IWizardPropertyAdapterBase connectAdapter =
                    this.Service.GetDictionaryPropertyAdapter("TechFunc.CONNECT");

                if ((connectAdapter != null) && (this.GetLocalStorage(connectAdapter) == null))
                {
                    // On a WinAC 1500 CPU a remote target that is not Specific is reset to Unknown
                    // before continuing; on every other CPU, or with a Specific target, the method
                    // stops here and keeps the current remote target.
                    if (WizardUtilities.IsCpuTypeBaseWinAc1500(dataContainer.LocalTarget) &&
                        (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Specific))
                    {
                        this.Service.RemoteTarget = new WizardControllerTarget(null, WizardControllerTargetType.Unknown);
                    }
                    else
                    {
                        return;
                    }
                }
            }

            IWizardDataObject dataObjectLocal = dataContainer.DataObjectLocal;
            // Without a local data object there is no remote target or UDT to read;
            // Service.RemoteTarget keeps whatever was set above.
            if (dataObjectLocal == null)
            {
                return;
            }

            WizardControllerTarget remoteTarget = dataObjectLocal.GetRemoteTarget();

            // The remote target is taken over as stored on the local data object, even when its
            // Target reference is null.
            this.Service.RemoteTarget = remoteTarget;

            ICoreObject remoteUdt = null;
            // TargetType of the remote partner may be equal to TargetType.Specific but no reference to a remote partner.
            // On that case, we cannot use dataObject.GetRemoteUdt().
            if (remoteTarget.Target != null)
            {
                // GetRemoteUdt is called only with a real Target reference; a Specific target may
                // still carry a null Target, and then remoteUdt stays null.
                remoteUdt = dataObjectLocal.GetRemoteUdt();
            }

            // The order matters: the remote data object must exist before REMOTE_ADDRESS is
            // written and before the UDT-dependent adapters and the protocol-type dependencies are
            // refreshed.
            this.Service.InitRemoteDataObject(remoteUdt);
            // update REMOTE_ADDRESS if possible
            SetRemoteAddress(Service.EditorSupport.DataContainer.DataObjectLocal);
            this.Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            this.Service.AdapterUtilities.DependenciesProtocolTypeInvalidateOnly();
        }

        /// <summary>
        /// This event handler is called from the externally interface provider when any adapters property is changed.
        /// </summary>
        /// <param name="propertyName">The identification path of the changed property.</param>
        /// <param name="newIdent">The new ident value of changed property.</param>
        public void OnPropertyPageSupportPropertyChanged(string propertyName, Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident.IIdent newIdent)
        {
            // Null or empty property names are ignored, so the switch below only ever sees real
            // paths.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            // following code shouldn't be executed in online
            if (this.Service.EditorSupport.WizardOnlineService.IsAnyTargetOnline)
            {
                // While any target is online, parameter changes from the property page are not
                // written back into the wizard.
                return;
            }

            #region check if parameter has compile errors

            // An ident with compile errors (scope Invalid) is dropped, so the last valid value
            // stays in effect.
            if (newIdent != null && newIdent.Scope == Siemens.Welrator.PlcLanguages.TechnologicalService.OperandScope.Invalid)
            {
                return;
            }

            #endregion

            IWizardDataContainer dataContainer = this.Service.EditorSupport.DataContainer;

            switch (propertyName)
            {
                case "ID":
                    // Since the ID parameter scope is an ident.Constant, for consistency we will handle it here as every other ident change,
                    // as long as it is strict. OnEditorValueChanged() is not used (and it sets it to undefined).
                    if (newIdent != null && newIdent.Scope == Siemens.Welrator.PlcLanguages.TechnologicalService.OperandScope.Constant)
                    {
                        // Only a Constant ident is taken; its ValueString goes to
                        // SetConnectionIdLocal, which parses it as a ushort.
                        this.SetConnectionIdLocal(null, ((Lang.IdentManager.DOLExternal.Ident.IConstant)newIdent).ConstantValue.ValueString);
                    }

                    break;
                case "CONNECT":
                    #region Parameter CONNECT

                    // The folder is needed only for the emptiness test below, where an Undefined
                    // ident in a TRef folder counts as empty.
                    ICoreObject folder = this.Service.BlockService.FolderForLocalDB(dataContainer.LocalTarget);

                    // Check if ident is empty
                    if (newIdent == null ||
                        newIdent.IdentState == Lang.IdentManager.DOLExternal.Ident.IdentStates.Empty ||
                        (newIdent.IdentState == Lang.IdentManager.DOLExternal.Ident.IdentStates.Undefined &&
                         string.IsNullOrEmpty(newIdent.Name)) ||
                       ((folder != null) && folder.IsTRef && (newIdent.IdentState == Lang.IdentManager.DOLExternal.Ident.IdentStates.Undefined)))
                    {
                        // An empty or unusable CONNECT ident clears the parameter and resets the
                        // service against the current local UDT.
                        this.Service.SetParam_CONNECT(string.Empty);
                        this.Service.ResetService(dataContainer.LocalUdt, false);
                    }
                    else if (newIdent is IDbIdent || newIdent.IdentState == Lang.IdentManager.DOLExternal.Ident.IdentStates.Undefined)
                    {
                        // Three lookups run in order and the first non-null one wins: ident
                        // resolution, absolute block name, then UDT by name.
                        ICoreObject localDevice = dataContainer.LocalTarget;

                        // Try to find the Core object represented by ident
                        ICoreObject newUdt = WizardBlockService.GetUdtCoreObjectFromIdent(newIdent, localDevice, this.Service.BlockService)
                                             ?? this.Service.BlockService.TryToGetBlockByAbsoluteName(localDevice, newIdent.Name)
                                             ?? this.Service.BlockService.TryToGetUdt(localDevice, newIdent.Name);

                        if (newUdt != null)
                        {
                            // The configuration mode has to be set before the strategy is chosen,
                            // because CreateListElementStorage runs on that strategy.
                            IWizardDataObject newDataObject = WizardDataObject.CreateDataObject(this.m_Service, newUdt, DataLayerPartner.Local, false);
                            if (newDataObject != null)
                            {
                                //Set the Db specific content for any ConfigurationDB selected
                                this.ChangeConfigurationMode(      // Set the button
                                    newDataObject.IsConfiguredConnectionDb
                                        ? WizardConfigurationModeType.UseConfiguredConnection
                                        : WizardConfigurationModeType.UseProgrammableDataBlocks);
                                // The strategy follows WizardConfigurationMode, which
                                // ChangeConfigurationMode has just set.
                                this.SetConfigurationModeStrategy(this.WizardConfigurationMode);

                                // Set the text                               
                                this.SetLocalStorage(null, this.m_ConfigurationStrategy.CreateListElementStorage(newUdt, newDataObject.ConnPoint) as WizardListElementStorage);
                            }
                        }
                        else
                        {
                            // Create a new UDT from the ident
                            this.SetLocalStorage(null, this.m_ConfigurationStrategy.CreateListElementStorageNew(newIdent.Name) as WizardListElementStorage);
                        }
                    }
                    #endregion
                    break;
                default:
                    break;
            }
        }

        public void OnLocalBlockConnectionPointDataChanged(object sender, NotificationEventArgs e,
            ObjectId idOfInterest)
        {
            // Only Changed notifications are filtered for TADDR-relevant attributes; every other
            // notification type reloads all connector data.
            if (e.NotificationType == NotificationType.Changed)
            {
                // proceed only for Global DB with configured connection

                IWizardDataObject dataObject = this.m_Service.EditorSupport.DataContainer.DataObjectLocal;

                // TADDR values are kept in sync only for a global DB with a configured connection.
                if (dataObject == null ||
                    !dataObject.IsGlobalDb ||
                    !dataObject.IsConfiguredConnectionDb)
                {
                    return;
                }

                NotificationChangedEventArgs changedArgs = e as NotificationChangedEventArgs;
                if (changedArgs == null)
                {
                    return;
                }

                // TADDR is rewritten only when the remote UDP port or the remote address of the
                // object of interest has changed.
                if (CheckSetTaddrRequired(changedArgs, idOfInterest, new[] { "ConnUdpPortRemote", "ConnRemoteAddress" }))
                {
                    dataObject.DataManager.SetTaddrValues();
                }
            }
            else
            {
                this.m_Service.ConnectorService.LoadData();
            }
        }

        public void OnRemoteBlockConnectionPointDataChanged(object sender, NotificationEventArgs e,
            ObjectId idOfInterest)
        {
            // Notifications other than Changed are ignored for the remote side, unlike the local
            // handler, which reloads data for them.
            if (e.NotificationType != NotificationType.Changed)
            {
                return;
            }

            // A compile already changes TADDR through the ident read/write path, so reacting here
            // as well would write the values twice.
            if (e.ModelChangeTypes == ModelChangeTypes.Compiled)
            {
                // (TUC 3.4.1) changing the TADDR after compilation covers the issue of having potentially inconsistent TADDRs after a compile
                // we explicitely exclude it here since we change TADDR's in the PEAPI Ident Read/Write Stream path.
                return;
            }

            // proceed only for local Global DB with configured connection

            IWizardDataObject dataObject = this.m_Service.EditorSupport.DataContainer.DataObjectLocal;
            if (dataObject == null ||
                !dataObject.IsGlobalDb ||
                !dataObject.IsConfiguredConnectionDb)
            {
                return;
            }

            // The remote partner object in the configuration dialog (="Kommunikationsziel / Adressen") contains
            // the tb with "Netz"-Objekt and "Kommunikationsziel"-Objekt, such that we get notifications for both.
            // finally, we are only interested in attributes, e.g. we don't want to react upon a "BlockConnectionPointData.Conn1Nodes" relation change.

            NotificationObjectChangedEventArgs objectChangedEventArgs = e as NotificationObjectChangedEventArgs;
            if (objectChangedEventArgs == null)
            {
                // Plain attribute changes: on the remote side only the local UDP port affects
                // TADDR.
                NotificationChangedEventArgs changedArgs = e as NotificationChangedEventArgs;
                if (changedArgs == null)
                {
                    return;
                }

                if (CheckSetTaddrRequired(changedArgs, idOfInterest, new[] { "ConnUdpPortLocal" }))
                {
                    dataObject.DataManager.SetTaddrValues();
                }

                return;
            }

            IObjectChanges changes;
            // Link changes count only when they belong to the object of interest.
            if (!(objectChangedEventArgs.ChangedData.TryGetValue(idOfInterest, out changes)))
            {
                return;
            }

            if (!changes.IsLinksChanged)
            {
                return;
            }

            foreach (ILinkChange linkChange in changes.GetChangedLinks())
            {
                // Only newly added Conn2Nodes links trigger a recompute; removals and other
                // relations are skipped.
                if (!linkChange.IsAdded)
                    continue;

                if (!linkChange.Relation.Id.Equals(BlockConnectionPointData.Conn2Nodes))
                    continue;

                dataObject.DataManager.SetTaddrValues();
                // One matching link is enough, so TADDR is written at most once per notification.
                return;
            }
        }

        /// <summary>
        /// Determines whether the TADDR values have to be updated (i. e. are out of date) after notification.
        /// </summary>
        /// <param name="ncea">The notification event.</param>
        /// <param name="idOfInterest">The object being checked.</param>
        /// <param name="attributeOfInterest">The list of attributes being checked.</param>
        /// <returns><c>true</c> if at least one attribute of <paramref name="attributeOfInterest"/> has been changed; otherwise <c>false</c>.</returns>
        private static bool CheckSetTaddrRequired(NotificationChangedEventArgs ncea, ObjectId idOfInterest,
           IList<string> attributeOfInterest)
        {
            IEnumerable<IAttributeChange> changedAttributes;
            // If the object has no attribute changes in this notification, no update is needed.
            if (!(ncea.ChangedData.TryGetValue(idOfInterest, out changedAttributes)))
            {
                return false;
            }

            // The attribute names are matched exactly and case-sensitively through IList.Contains.
            return changedAttributes.Any(attributChange => attributeOfInterest.Contains(attributChange.AttributeName));
        }
        #endregion

        #region Adapters related methods

        /// <summary>
        /// Determines the picture representing the device chosen as Local Target.
        /// </summary>
        /// <param name="adapter">Adapter attached to the cell containing the image preview. Null if called from EvvaZaConnectionBlockModel.</param>
        /// <returns>Returns the image representing the current local interface selection.</returns>
        public object GetLocalTargetImage(IWizardPropertyAdapterBase adapter)
        {
            return this.GetTargetImage(this.Service.EditorSupport.DataContainer.LocalTarget);
        }

        /// <summary>
        /// Determines the picture representing the device chosen as Remote Target.
        /// </summary>
        /// <param name="adapter">Adapter attached to the cell containing the image preview. Null if called from EvvaZaConnectionBlockModel.</param>
        /// <returns>Returns the image representing the current remote interface selection.</returns>
        public object GetRemoteTargetImage(IWizardPropertyAdapterBase adapter)
        {
            // When no remote target is set, GetTargetImage(null) yields the unknown-device icon.
            if (this.Service.EditorSupport.DataContainer.RemoteTarget == null)
            {
                return this.GetTargetImage(null);
            }

            return this.GetTargetImage(this.Service.EditorSupport.DataContainer.RemoteTarget.Target);
        }

        private object GetTargetImage(ICoreObject target)
        {
            // Without the basics facade no image is supplied at all, not even the unknown-device
            // icon.
            if (this.Service.EvvazaBasicsFacade == null)
            {
                return null;
            }

            // A missing target, or one without type info, shows the unknown-device icon.
            if (target == null)
            {
                return this.Service.ResourceManager.GetImageFromResourceStream("Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_Device_Unknown.ico");
            }

            Siemens.Welrator.HwConfiguration.Basics.Meta.IConfigObjectTypeInfo typeInfo = this.Service.Utilities.GetConfigObjectTypeInfo(target);

            if (typeInfo != null)
            {
                return this.Service.ImageProvider.GetConfigObjectImage(typeInfo, "Simplified");
            }

            return this.Service.ResourceManager.GetImageFromResourceStream("Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_Device_Unknown.ico");
        }

        #region Local and Remote Subnet Image Getter

        public object GetLocalSubnetImage(IWizardPropertyAdapterBase adapter)
        {
            object image = this.GetSubnetImage(this.LocalInterface);

            if (adapter != null)
            {
                // The image cell is hidden whenever there is no subnet image to show.
                adapter.Browsable = image != null;
            }

            return image;
        }

        public object GetSubnetImage(WizardListElementInterface interfaceListElement)
        {
            // An interface whose status is None gets no subnet image.
            if ((interfaceListElement == null) || (interfaceListElement.Status == WizardInterfaceStatusType.None))
            {
                return null;
            }

            // assume standard as default
            string imageName = "ICO_PE_NetnoteIE.ico";
            if (interfaceListElement.Node != null)
            {
                // Node type 1 gets the PB icon, type 7 gets no image, and every other type keeps
                // the IE default.
                switch (WizardUtilities.GetNodeType(interfaceListElement.Node))
                {
                    case 1:
                        imageName = "ICO_PE_NetnotePB.ico";
                        break;

                    case 7:
                        return null;

                    default:
                        break;
                }
            }
            else
            {
                // Without a node the icon follows the selected connection type: FDL shows PB,
                // everything else shows IE.
                if (this.AdapterSelectedConnType == WizardConnectionType.FDL)
                {
                    imageName = "ICO_PE_NetnotePB.ico";
                }
            }

            return this.Service.ResourceManager.GetImageFromResourceStream(@"Siemens.Welrator.Evvaza.Communications.Resources." + imageName);
        }

        public object GetRemoteSubnetImage(IWizardPropertyAdapterBase adapter)
        {
            // A Broadcast remote target never has a subnet image, and its cell is always hidden.
            if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast)
            {
                object image = this.GetSubnetImage(this.RemoteInterface);

                if (adapter != null)
                {
                    adapter.Browsable = image != null;
                }

                return image;
            }
            else
            {
                if (adapter != null)
                {
                    adapter.Browsable = false;
                }

                return null;
            }
        }

        #endregion

        public object GetConnLineImage(IWizardPropertyAdapterBase adapter)
        {
            // default value -1: unknown subnet
            long localPartialnet = -1L;
            long remotePartialnet = -1L;
            string imageName = "Siemens.Welrator.Evvaza.Communications.Resources.";

            ICoreObject node = this.LocalInterface?.Node;
            int nodeType = 0;

            if (node != null)
            {
                localPartialnet = this.GetSubnetId(node);
                nodeType = WizardUtilities.GetNodeType(node); // node is a sub object of the device (e.g. PN/IE-Interface)
                // A negative node type falls back to 3, so it gets the Ethernet line images.
                if (nodeType < 0)
                {
                    nodeType = 3;
                }
            }

            // (*) (BA IM) we have to make sure to show an empty icon if the local interface is not assigned to
            // partial net
            if (nodeType == 7)
            {
                return this.Service.ResourceManager.GetImageFromResourceStream(imageName + "ConnLineEmpty.png");
            }


            // Unknown, Broadcast and Multicast have no remote subnet, so they keep -1.
            switch (this.Service.RemoteTarget.TargetType)
            {
                case WizardControllerTargetType.Unknown:
                case WizardControllerTargetType.Broadcast:
                    {
                        remotePartialnet = -1;
                        break;
                    }

                case WizardControllerTargetType.Multicast:
                    {
                        remotePartialnet = -1;
                        break;
                    }

                default:
                    {
                        ICoreObject remoteNode = this.RemoteInterface?.Node;
                        // GetSubnetId is also called with a null remote node, when RemoteInterface
                        // or its Node is missing.
                        remotePartialnet = this.GetSubnetId(remoteNode);
                        break;
                    }
            }

            // (*)
            if ((localPartialnet != -1L) && (remotePartialnet != -1L))
            {
                // If both sides are on subnets, the same subnet gets a single-net line and
                // different subnets get a two-net line.
                if (localPartialnet == remotePartialnet)
                {
                    // Node types other than 1 and 3 add no file name, so the bare resource prefix
                    // is loaded.
                    switch (nodeType)
                    {
                        case 1:
                            imageName = imageName + "ConnLineProfibus.png";
                            break;

                        case 3:
                            imageName = imageName + "ConnLineEthernet.png";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (nodeType)
                    {
                        case 1:
                            imageName = imageName + "ConnLineProfibusProfibus.png";
                            break;
                        case 3:
                            imageName = imageName + "ConnLineEthernetEthernet.png";
                            break;
                        default:
                            break;
                    }
                }
            }
            else if ((localPartialnet != -1L) && (remotePartialnet == -1L))
            {
                switch (nodeType)
                {
                    case 1:
                        imageName = imageName + "ConnLineProfibusLocal.png";
                        break;
                    case 3:
                        imageName = imageName + "ConnLineEthernetLocal.png";
                        break;
                    default:
                        break;
                }
            }
            else if ((localPartialnet == -1L) && (remotePartialnet != -1L))
            {
                switch (nodeType)
                {
                    case 1:
                        imageName = imageName + "ConnLineProfibusRemote.png";
                        break;
                    case 3:
                        imageName = imageName + "ConnLineEthernetRemote.png";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Neither side is on a subnet, so the empty line is shown whatever the node type.
                imageName = imageName + "ConnLineEmpty.png";
            }

            return this.Service.ResourceManager.GetImageFromResourceStream(imageName);
        }

        /// <summary>
        /// Determines the local interface subnet name, using PEAPI.
        /// </summary>
        /// <param name="adapter">Adapter attached to the cell containing the name. Null if called from EvvaZaConnectionBlockModel.</param>
        /// <returns>Returns the name of the local subnet.</returns>
        public string GetLocalSubnet(IWizardPropertyAdapterBase adapter)
        {
            ICoreObject node = null;

            if (this.LocalInterface == null)
                this.LocalInterface = this.DetermineInterfaceFromWizardConfig(true);

            WizardListElementInterface localInterface = this.LocalInterface;

            if (localInterface?.Node != null)
            {
                node = localInterface.Node;
            }

            if (node == null)
            {
                return string.Empty;
            }

            int nodeType = WizardUtilities.GetNodeType(node);

            // Node type 7 has no subnet name to show.
            if (nodeType == 7)
            {
                return string.Empty;
            }

            ICoreObject subnet = this.Service.Navigation.GetSubnetFromNode(node);

            if (subnet != null)
            {
                return this.Service.Navigation.GetNameFromCoreObject(subnet);
            }

            // Returns empty string if there is no subnet
            return string.Empty;
        }


        /// <summary>
        /// Determines the MAC address of the given node.
        /// </summary>
        /// <param name="node">The interface node.</param>
        /// <returns>Returns the MAC address of the node.</returns>
        protected static string GetNodeMacAddress(ICoreObject node)
        {
            // set: FF-FF-FF-FF-FF-FF or no protocol
            if(node == null)
            {
                // A missing node or a missing expando attribute set is shown as the "no protocol"
                // text, not as an empty string.
                return new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
            }

            IGenericAttributeSet netInterfaceExpandoData =
                node.GetAttributeSet(typeof(Siemens.Automation.ObjectFrame.IPersistentExpandoData), false) as IGenericAttributeSet;

            if (netInterfaceExpandoData == null)
            {
                return new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
            }

            object macAddrObj = netInterfaceExpandoData.GetAttribute("NodeMacAddress");

            if (macAddrObj == null)
            {
                // A missing or negative stored MAC value gives an empty string, which the callers
                // turn into the "no protocol" text.
                return string.Empty;
            }

            // The attribute is unboxed straight to long, so it must be stored as a long.
            long macLongValue = (long)macAddrObj;
            if (macLongValue < 0)
            {
                return string.Empty;
            }

            byte[] macAddrByteArray = WizardAddressUtilitiesIp.ConvertToByteArrayMacAddr(macLongValue);
            // Formatting requires exactly six bytes; for example 0x0800060102AB gives
            // "08-00-06-01-02-AB" if the bytes come most significant first.
            if (macAddrByteArray != null && 6 == macAddrByteArray.Length)
            {
                // create FF-FF-FF-FF-FF-FF
                return string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                    macAddrByteArray[0],
                    macAddrByteArray[1],
                    macAddrByteArray[2],
                    macAddrByteArray[3],
                    macAddrByteArray[4],
                    macAddrByteArray[5]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Determines the local interface address, using PEAPI.
        /// </summary>
        /// <param name="adapter">Adapter attached to the cell containing the address. Null if called from EvvaZaConnectionBlockModel.</param>
        /// <returns>Returns the local interface address.</returns>
        public string GetLocalAddress(IWizardPropertyAdapterBase adapter)
        {
            ICoreObject node = null;
            IWizardDataContainer dataContainer = this.Service.EditorSupport.DataContainer;

            if (this.LocalInterface != null)
            {
                WizardListElementInterface localInterface = this.LocalInterface;

                if (localInterface.Node != null)
                {
                    node = localInterface.Node;
                }
            }
            else
            {
                // Unlike GetLocalSubnet, this path does not store the determined interface in
                // LocalInterface.
                WizardListElementInterface localInterface = this.DetermineInterfaceFromWizardConfig(isLocal: true);

                // line can be left empty, nothing should be obtained from node
                if (localInterface?.Node != null)
                {
                    node = localInterface.Node;
                }
            }

            if (node == null)
            {
                return string.Empty;
            }

            long address = 0L;
            int nodeType = WizardUtilities.GetNodeType(node); // node is a sub object of the device (e.g. PN/IE)
            switch (nodeType)
            {
                case 1:
                    Siemens.Automation.ObjectFrame.IGenericAttributeSet netInterfaceExpandoData =
                        node.GetAttributeSet(typeof(Siemens.Automation.ObjectFrame.IPersistentExpandoData), false) as Siemens.Automation.ObjectFrame.IGenericAttributeSet;

                    if (netInterfaceExpandoData == null)
                    {
                        address = 0L;
                    }

                    // With no expando data or no PB/MPI address attribute the address stays 0,
                    // which is shown as "no protocol".
                    object addrObj = netInterfaceExpandoData?.GetAttribute("NodePBMpiAddress");
                    if (addrObj == null)
                    {
                        address = 0L;
                    }
                    else
                    {
                        // A PB/MPI address is returned as a decimal number by the fall-through at
                        // the end.
                        address = Convert.ToInt64(addrObj);
                    }

                    break;

                case 3:
                    // first check over "IP address via other communication path" checkbox in IP panel. When checkbox is checked,
                    // address is always unknown

                    if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(node))
                    {
                        return new MultiLanguageString("PP_Interface_DifferentWay", typeof(Resources.Communications)).ToString();
                    }

                    // stop if connection is via MAC because then there is no IP address - return a hyphen
                    if (!(this.Service is Communications.OUCWizard.OUCService) &&
                        WizardConnectionType.ISO == this.CalculateProtocolTypeFromConfiguration())
                    {
                        // Requirement:
                        //If a connection partner is in the same subnet, the line's left column shall display the ISO Mac address in hyphen mode
                        // Symbolic address should take the precedence over node address.

                        // Use the configured connection if available, otherwise stick to node settings

                        IConnInfo localConn = null;
                        if (dataContainer.DataObjectLocal != null)
                        {
                            localConn = dataContainer.DataObjectLocal.GetConnInfo();
                        }

                        if (localConn != null)
                        {
                            // The virtual address on the configured connection wins over the node
                            // MAC; an empty one is shown as "no protocol".
                            string virtualMacAddress = localConn.LocalConnPoint.AttributeAccess.GetAnyAttribute<string>("ConnAddressVirtual", new AttributeAccessCode(), string.Empty);

                            if (virtualMacAddress != null && virtualMacAddress.Length == 0)
                            {
                                virtualMacAddress = new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
                            }

                            return virtualMacAddress;
                        }

                        // use the Mac address from node attributes
                        string macAddress = GetNodeMacAddress(node);

                        if (macAddress != null && macAddress.Length == 0)
                        {
                            macAddress = new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
                        }

                        return macAddress;
                    }

                    // check if there are addresses in user program
                    // If any interface address was changed outside of HWKonfig (by using i.e. SFC53,55),
                    // object tree has to be manually refreshed to display actual node address, Refresh commmand is NOT available.
                    if (!WizardAddressUtilitiesIp.IpAddrFromUserProgram(node))
                    {
                        // Use a configured interface if available, otherwise stick to node settings
                        WizardListElementInterface configuredInterface = null;
                        if (dataContainer.DataObjectLocal != null)
                        {
                            configuredInterface = dataContainer.DataObjectLocal.GetLocalInterface();
                        }
                        if (configuredInterface != null)
                        {
                            address = configuredInterface.UseClusterIp ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(node) : WizardAddressUtilitiesIp.GetNodeIpAddress(node);
                        }
                        else
                        {
                            IWizardPropertyAdapterBase connectAdapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.UseClusterIp");
                            // With no configured interface, the UseClusterIp adapter decides; a
                            // null value means the plain node IP.
                            address = connectAdapter.Value != null && (bool)connectAdapter.Value ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(node) : WizardAddressUtilitiesIp.GetNodeIpAddress(node);
                        }
                    }

                    // A nonzero IP is returned in dotted form; a zero IP falls through to the "no
                    // protocol" text.
                    if (0 != address)
                    {
                        return WizardAddressUtilitiesIp.ConvertToString(address);
                    }

                    break;

                case 0:
                // Node types 0 and 7 show an empty cell, not the "no protocol" text.
                case 7:
                    return string.Empty;

                default:
                    break;
            }

            if (address == 0)
            {
                return new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
            }
            else
            {
                return address.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Determines the protocol type.
        /// </summary>
        /// <param name="adapter">Adapter attached to the cell containing the protocol type.</param>
        /// <returns>Returns a <see cref="WizardListElementProtocol"/> containing the protocol.</returns>
        public object GetProtocolType(IWizardPropertyAdapterBase adapter)
        {
            WizardConnectionType connectionType = WizardConnectionType.Unknown;

            if (this.Service.EditorSupport.DataContainer.DataObjectLocal != null)
            {
                // The selected type is used only when a local data object exists; otherwise the
                // configuration mode decides.
                connectionType = this.AdapterSelectedConnType;
            }

            if (connectionType == WizardConnectionType.Unknown)
            {
                IWizardPropertyAdapterBase configModeAdapter = this.Service.BasePropertyContainer["TechFunc.ConfigurationMode"] as IWizardPropertyAdapterBase;
                WizardListElementConfigurationMode configurationMode = this.GetConfigurationMode(configModeAdapter);

                if ((configurationMode != null) && (configurationMode.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection))
                {
                    // In configured-connection mode an Unknown type defaults to TCP, and the
                    // adapter is marked changed so the default is kept.
                    connectionType = this.AdapterSelectedConnType == WizardConnectionType.Unknown ? WizardConnectionType.TCP : this.AdapterSelectedConnType;
                    if (adapter != null)
                    {
                        adapter.AdapterChanged = true;
                    }
                }
            }

            return new WizardListElementProtocol(connectionType, this.Service);
        }

        internal void UnregisterTOBObjects()
        {
            // Unregistering comes before clearing the references so that no property-changed
            // handlers are left attached.
            this.LocalTobObject?.UnregisterPropertyChanged();
            this.RemoteTobObject?.UnregisterPropertyChanged();

            this.LocalTobObject = null;
            this.RemoteTobObject = null;
        }
        #endregion

        public object GetMuNoteWarningIcon(IWizardPropertyAdapterBase adapter)
        {
            string resourcePath = "Siemens.Welrator.Evvaza.Communications.Resources.";
            string iconName = "ICO_PE_InfoWarning2.ico";

            return this.Service.ResourceManager.GetImageFromResourceStream(resourcePath + iconName);
        }

        internal WizardConnectionType CalculateProtocolTypeFromConfiguration()
        {
            WizardConnectionType connectionType = WizardConnectionType.Unknown;
            IWizardDataObject dataObject = this.Service.EditorSupport.DataContainer.DataObjectLocal;

            // Check first T_CONN
            if (dataObject?.DataManager.DbData != null)
            {
                // A stored connection type in T_CONN data has the highest priority.
                connectionType = (WizardConnectionType)dataObject.GetValue("connectiontype");
            }

            // Then check for local
            if (connectionType == WizardConnectionType.Unknown)
            {
                IWizardPropertyAdapterBase localAdapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType");
                // GetProtocolType always returns a new element, so localAdapter is dereferenced
                // here; if the adapter lookup gives null, this line throws.
                WizardListElementProtocol localElement = (WizardListElementProtocol)this.GetProtocolType(localAdapter);
                if ((localElement != null))
                {
                    connectionType = localElement.WizardConnectionType;
                    localAdapter.AdapterChanged = true;
                }
            }

            // Broadcast or Multicast direct,addresses targets ALWAYS UDP, overwrites other settings
            if (this.Service?.RemoteTarget != null)
            {
                // Broadcast and Multicast targets always return UDP, whatever was found before.
                if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast ||
                    this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
                {
                    return WizardConnectionType.UDP;
                }
            }

            // If not, check the versions

            if (connectionType == WizardConnectionType.Unknown && this.Service.BlockService != null)
            {
                // The block-service default is asked only while the type is still Unknown, and TCP
                // is the last fallback.
                connectionType = this.Service.BlockService.GetDefaultConnectionType();
            }

            if (connectionType == WizardConnectionType.Unknown)
            {
                // Standard case, use TCP.
                connectionType = WizardConnectionType.TCP;
            }

            return connectionType;
        }
        #region Configuration Mode
        public TypeConverter.StandardValuesCollection GetConfigurationModeList(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(new List<WizardListElementConfigurationMode>
            {
                new WizardListElementConfigurationMode(WizardConfigurationModeType.UseConfiguredConnection),
                new WizardListElementConfigurationMode(WizardConfigurationModeType.UseProgrammableDataBlocks)
            });
        }

        public virtual WizardListElementConfigurationMode GetConfigurationMode(IWizardPropertyAdapterBase adapter)
        {
            WizardConfigurationModeType configModeValue = WizardConfigurationModeType.UseProgrammableDataBlocks;

            // get UDT/ automatically selected mode
            string dbType = WizardBlockUtilities.GetDbType(this.Service.LocalUdt);

            // first: determine if the adapter is readonly
            if (adapter != null)
            {
                // WizardConfigurationModeReadOnly code is here adjusted to logic based on adapter, not on external object
                adapter.ReadOnlyInternal = this.Service.ConnectorService.PropertyAdapterUtilities.ShouldConfigurationModeAdapterBeReadOnly();
            }

            // modeButton is checked if UDT/DB (depending on main mode) is configured with a connection
            if (this.WizardConfigurationMode == WizardConfigurationModeType.Unknown)
            {
                // The focus of our attention is the Wizard Configuration Mode
                // Only this parameter is important for the Wizard logic
                // ConnectorService.ConfigurationMode is for internal purposes only, i.e. proper button selection
                // Thus, we decide our Logic here based on the concept, not on the actual Selected Button
                // The connector service will take care of displaying the buttons properly
                // Hence, the following phases are for this parameter:
                // Undefined: No value found at the time, we default to Programmable Data Block
                // Identified: We found one. We keep it.
                // Choosed: Here we have to make sure to use configured connection if it's applicable, 
                // and in this case we can return
                if (dbType == "TCON_Configured")
                {
                    configModeValue = WizardConfigurationModeType.UseConfiguredConnection;
                }
            }
            else
            {
                configModeValue = this.WizardConfigurationMode;
            }

            // Normalize the value according to target hardware, in case it's unallowed in the project
            bool valueChanged;
            bool configurationModeEnabled;
            this.Service.ConnectorService.PropertyAdapterUtilities.CheckConfigurationModeSupport(out valueChanged,
                out configurationModeEnabled);

            // If the hardware does not allow configuration mode, programmable data blocks are
            // forced and the OUC rules below are skipped.
            if (!configurationModeEnabled)
            {
                configModeValue = WizardConfigurationModeType.UseProgrammableDataBlocks;
            }

            #region OUC check
            else if (this.Service.RemoteTarget != null)
            {
                switch (this.Service.RemoteTarget.TargetType)
                {
                    case WizardControllerTargetType.Broadcast:

                        // Broadcast always requires a configured connection; Multicast requires
                        // one only when the CPU's native interface cannot program multicast.
                        configModeValue = WizardConfigurationModeType.UseConfiguredConnection;
                        break;

                    case WizardControllerTargetType.Multicast:

                        if (!WizardUtilities.CpuNativeInterfaceSupportsProgrammedMulticast(this.Service.EditorSupport.DataContainer.LocalTarget))
                        {
                            configModeValue = WizardConfigurationModeType.UseConfiguredConnection;
                        }
                        break;
                }
            }
            #endregion

            IWizardPropertyAdapterBase configTableAdapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.ShowMiniConnTable");

            if (configTableAdapter != null)
            {
                if (configModeValue == WizardConfigurationModeType.UseConfiguredConnection)
                {
                    // In configured-connection mode the mini connection table is shown but
                    // read-only; in the other mode it is hidden and editable.
                    configTableAdapter.ReadOnlyInternal = true;
                    configTableAdapter.Browsable = true;
                    this.ShowMiniConnTableButton(true);
                }
                else
                {
                    // in transitive approher, there is fix that it make disable button(ReadOnlyInternal = true),
                    // however since there is no other code enables the button, it is fair to assume that the fix is still necessary...
                    configTableAdapter.ReadOnlyInternal = false;
                    configTableAdapter.Browsable = false;
                    this.ShowMiniConnTableButton(false);
                }

                configTableAdapter.Refresh(Automation.Basics.DataBinding.PropertyChangedReason.Other, true);
            }

            // WizardConfigurationMode is written and the adapter refreshed only on a real change,
            // which keeps refresh loops from repeating.
            if (this.WizardConfigurationMode != configModeValue)
            {
                this.WizardConfigurationMode = configModeValue;

                if (adapter != null)
                {
                    adapter.Refresh(Automation.Basics.DataBinding.PropertyChangedReason.ValueChanged, true);
                }
            }

            return new WizardListElementConfigurationMode(configModeValue);
        }
        #endregion

        //
        // Parameter CONNECT-Handlung (hat mit UDT und Deklaration in DataObject zu tun)
        //      Wizard - Automatiken:
        //          - Local - Interface - Verfuegbarkeit
        //          - Protokoll - Art vorbelegen
        //      Wizard - Settings:
        //          - Local - Interface - Verfuegbarkeit
        //          - Protokoll - Art


        #region PropertyPageExtender.UdtTags.ID
        /// <summary>
        /// Sets the Connection ID on the LocalConnPoint object. Also tries to determine if the resulting configuration
        /// should remain as UTCON2. This can be determined by the effects of parameter ID on resulting TAddr block.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="propertyValue"></param>
        public void SetConnectionIdLocal(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            string idText = propertyValue as string;

            // Only string values are taken; any other type leaves the ID unchanged.
            if (idText == null)
            {
                return;
            }

            ushort id;
            if (!ushort.TryParse(idText, out id))
            {
                // Text that does not parse as a ushort, for example "70000" or "abc", becomes ID
                // 0.
                id = 0;
            }

            // avoid function run when property is not changed
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("id").GetValue().Equals(id))
            {
                return;
            }

            IConnInfo localConn = this.Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

            if (this.Service.EditorSupport.DataContainer.DataObjectLocal.IsConfiguredConnectionDb &&
                localConn != null)
            {
                // For a configured connection the virtual ID is written first; if it does not read
                // back as the given text, the change was rejected and the DB id is left unchanged.
                this.Service.Utilities.ChangeConnection(this.Service, localConn, (byte)9, propertyValue, typeof(string), "ConnIdVirtual");

                AttributeAccessCode accessCode = new AttributeAccessCode();
                if (localConn.LocalConnPoint.AttributeAccess.GetAnyAttribute<string>("ConnIdVirtual", accessCode, string.Empty) != Convert.ToString(propertyValue))
                    return;
            }

            this.Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("id", id);
            // Dependent adapters are updated only after the id has been stored.
            this.Service.AdapterUtilities.DependenciesLocalConnId();
            if (adapter != null)
            {
                adapter.AdapterChanged = true;
            }
        }

        #endregion
    }
}
