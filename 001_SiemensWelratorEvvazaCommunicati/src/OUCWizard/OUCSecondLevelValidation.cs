/*
 * Runs the second-level checks for the fields of a connection wizard: local and remote addresses,
 * local and remote storage blocks, interface modules, port numbers, TSAP identifiers and subnets.
 * Each public Validate method takes the edited value, an error-info object and the adapter whose
 * icon shows the result. Most paths write a message key and severity through FillErrorInfo and set
 * the icon through Service.UpdateIconState before returning. The connection type and the
 * "active_est" flag come from the local data object of the service's data container, and the
 * remote target type (Specific, Unspecific, Broadcast, Multicast, Nullable) decides which checks
 * run. Node and subnet lookups go through the property adapter handler kept from the constructor,
 * and Dispose releases that handler.
 */
using System;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainModel;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
    /// <summary>
    /// Overrides the base wizard checks with connection-specific rules. Some branches show an error
    /// icon yet return true, so callers must not read the returned flag as the full validation
    /// state.
    /// </summary>
    internal class OUCSecondLevelValidation : WizardSecondLevelValidation
    {
        /// <summary>
        /// Holds the handler passed to the constructor when it is an OUCPropertyAdapterHandler, and
        /// null otherwise. Only ValidateSubnet tests it for null before use. Dispose sets it back
        /// to null.
        /// </summary>
        private OUCPropertyAdapterHandler m_PropertyHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service">Service</param>
        /// <param name="handler">PropertyAdapterHandler</param>
        internal OUCSecondLevelValidation(ITService service, IWizardPropertyAdapterHandler handler)
            : base(service)
        {
            // The as cast yields null instead of throwing when the handler is of another type.
            m_PropertyHandler = handler as OUCPropertyAdapterHandler;
        }

        /// <summary>
        /// Connector empty?
        /// </summary>
        private bool CheckAddressEmptyProtocol(WizardConnectionType connType,
            IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Local CP183 - independent of a client/server connection
            ICoreObject localInterface = this.Service.ConnectorService.PropertyAdapterHandler.LocalInterface?.Node;
            // Called by both address validators when the entered string is null or empty, and
            // decides whether the empty address is acceptable. Both callers return early when the
            // local data object is null, so reading "active_est" below can rely on it being
            // present. An interface node whose node type is 7 accepts an empty address whatever
            // the connection type is.
            if (localInterface != null && WizardUtilities.GetNodeType(localInterface) == 7)
            {
                // An Empty error state together with a positive icon is how every method in this
                // class marks a field as valid.
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // CPU to PROFINET device via CP 1543-1 or 183-1
            if (Service?.EditorSupport.DataContainer.DataObjectLocal != null && connType == WizardConnectionType.UDP)
            {
                // Returns before "active_est" is read, so for UDP the flag has no effect on an
                // empty address.
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // Convert.ToByte turns the stored flag into a number. A value of 1 lets TCP and
            // ISO-on-TCP connections leave the address empty. For example, TCP with active_est 1
            // returns true here, while TCP with active_est 0 falls through to the error at the
            // end.
            byte activeEst = Convert.ToByte(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est"));

            if (connType == WizardConnectionType.TCP || connType == WizardConnectionType.ISOonTCP)
            {
                if (activeEst == 1)
                {
                    this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                    this.Service.UpdateIconState(true, validationState);
                    return true;
                }
            }

            // For UDP, an empty address is accepted when the remote target is Unspecific,
            // Broadcast or Multicast.
            if (connType == WizardConnectionType.UDP)
            {
                if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific 
                    || Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast 
                    || Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
                {
                    this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                    this.Service.UpdateIconState(true, validationState);
                    return true;
                }
            }

            // Every combination not accepted above ends here with "Msg_Address_Empty", a negative
            // icon and false. One example is ISOonTCP with active_est 0.
            this.FillErrorInfo(errorInfo, "Msg_Address_Empty", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
        }

        private bool CheckAddressOtherWay(Object propertyValue,
            IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The localized text of "PP_Interface_DifferentWay" is compared against the entered
            // value. Only an exact match is examined further. Any other value, including a
            // non-string one, returns true at the end without writing error info or touching the
            // icon.
            MultiLanguageString mlsOtherWay = new MultiLanguageString("PP_Interface_DifferentWay",
                    typeof(Siemens.Welrator.Evvaza.Communications.Resources.Communications));

            String newValue = propertyValue as String;
            if (newValue != null && mlsOtherWay.ToString() == newValue)
            {
                // Specific connector to OtherWay can only be used with unspecific connectors as client
                if (Service.RemoteTarget != null && Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific)
                {
                    // Returns true without filling error info, so the caller goes on with its own
                    // checks and sets the final state itself.
                    return true;
                }
                else
                {
                    // Sets a warning with a positive icon but returns false. Both callers invoke
                    // this method only for a Specific remote target and stop at once on false, so
                    // the warning stays visible as the final message.
                    this.FillErrorInfo(errorInfo, "Msg_IpSuiteViaOtherPath", ErrorState.Warning);
                    this.Service.UpdateIconState(true, validationState);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs its checks in order and stops at the first failure: the different-way text, the
        /// cases that need no check, the empty address, the checks done through the block service,
        /// a duplicate of the partner address, and then a check chosen by net type.
        /// Service.RemoteTarget is dereferenced at once, so it must be set before this is called.
        /// </summary>
        public override bool ValidateLocalAddress(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            WizardControllerTargetType targetType = this.Service.RemoteTarget.TargetType;

            if (targetType == WizardControllerTargetType.Specific)
            {
                // A false result leaves the warning from CheckAddressOtherWay in place and ends
                // validation here.
                if (!CheckAddressOtherWay(propertyValue, errorInfo, validationState))
                {
                    return false;
                }
            }
            // A null value, a Nullable, Multicast or Broadcast target, or a missing local data
            // object needs no address check. The last condition also guarantees the data object
            // for every step below.
            if (propertyValue == null || targetType == WizardControllerTargetType.Nullable
                || targetType == WizardControllerTargetType.Multicast || targetType == WizardControllerTargetType.Broadcast
                || Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // The as cast gives null for a value that is not a string, so such a value is handled
            // like an empty address.
            String addrString = propertyValue as String;
            if (String.IsNullOrEmpty(addrString))
            {
                // The stored connection type decides in CheckAddressEmptyProtocol whether the
                // empty address is allowed.
                WizardConnectionType connType = (WizardConnectionType)
                    this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
                return CheckAddressEmptyProtocol(connType, errorInfo, validationState);
            }

            //CP 183 & HMI
            if (this.Service.BlockService != null)
            {
                // Starts as true, so when an interface node exists but the target is not
                // Unspecific, this block performs no address check.
                bool tmpErsatzValue = true;

                // Takes the interface node that the block service helper returns for the flag
                // true. Without a node, the address is only checked for IP syntax. With a node and
                // an Unspecific target, it is checked against that node's config object.
                ICoreObject remoteInterfaceCO = WizardBlockService.GetInterfaceNode(this.Service, true);
                if (remoteInterfaceCO == null)
                {
                    tmpErsatzValue = WizardAddressUtilitiesIp.IsValid(addrString);
                }
                else if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific)
                {
                    // For an Unspecific target the different-way text itself is a valid entry and
                    // returns at once with a positive state.
                    if (new MultiLanguageString("PP_Interface_DifferentWay",
                        typeof(Siemens.Welrator.Evvaza.Communications.Resources.Communications)).ToString() != addrString)
                    {
                        tmpErsatzValue = WizardAddressUtilitiesIp.IsValid(
                            (IConfigObject)Service.EvvazaBasicsFacade.GetConfigObject(remoteInterfaceCO), addrString);
                    }
                    else
                    {
                        this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                        this.Service.UpdateIconState(true, validationState);
                        return true;
                    }
                }

                // A failed syntax or config check ends validation with "Msg_Address_Invalid".
                if (!tmpErsatzValue)
                {
                    this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }
            }

            // Connector against the local connector
            if (((IPropertyAdapter)this.Service.GetDictionaryPropertyAdapter(
                "TechFunc.ConnAddressPartner")).PropertyValue as String == addrString)
            {
                this.FillErrorInfo(errorInfo, "Msg_IPAddress_duplicate", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }


            // Connector from the same network to test with the router
            ICoreObject localNodeCoreObject = m_PropertyHandler.GetLocalNodeCoreObject();
            ICoreObject subnetCoreObject = m_PropertyHandler.GetLocalNodeSubnetCoreObject();
            // Without a local node or its subnet there is nothing left to compare, so the address
            // is accepted.
            if (localNodeCoreObject == null || subnetCoreObject == null)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }
            // The net type of the local node's subnet chooses the final check. Ethernet gets an IP
            // syntax check, a subnet and router check, and a cluster-address check. Mpi and
            // Profibus need a whole number. Any other net type falls through to success.
            NetType netType = (NetType)this.Service.Navigation.GetNetTypeFromSubnet(subnetCoreObject);
            switch (netType)
            {
                case NetType.Ethernet:
                    if (!WizardAddressUtilitiesIp.IsValid(addrString))
                    {
                        this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }

                    //IP Address Test with router
                    if (!CheckOnSubnetsWithRouter(true))
                    {
                        // CheckOnSubnetsWithRouter is called with true, which tests the
                        // local-to-remote direction. A false result means the subnets differ and
                        // no default router covers the gap.
                        this.FillErrorInfo(errorInfo, "Msg_Subnet_Different", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    // Rejects the local node's cluster IP address while the cluster IP is not
                    // active on that node. When the cluster IP is active, the same address is
                    // allowed.
                    if (addrString == WizardAddressUtilitiesIp.GetNodeClusterIpAddressString(localNodeCoreObject) && 
                        !WizardUtilities.IsClusterIpActive(localNodeCoreObject))
                    {
                        // This message goes through FillErrorInfoConnBl rather than FillErrorInfo.
                        this.FillErrorInfoConnBl(errorInfo, "Msg_HSystemIpAddressDisabled", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    break;

                case NetType.Mpi:
                case NetType.Profibus:
                    Int64 iAddrString;
                    // Int64.TryParse accepts an optional sign and digits, so "2" and "-3" pass,
                    // while "abc", "1.5" or a value beyond Int64 fail and reach the error below.
                    if (Int64.TryParse(addrString, out iAddrString)) // EUI are valid numbers
                        break;

                    this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
            }

            // Reached when every check passed, or when the net type matched no case of the switch.
            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            this.Service.UpdateIconState(true, validationState);
            return true;
        }

        /// <summary>
        /// Returns whether the local and the remote subnet are equal. If it is not equal, the IP address settings
        /// are tested if there is a router in between and either the local or remote device uses a router with
        /// another subnet. If there is no router in between the RIT can not react in HMI devices due to the
        /// wrong settings of the default router.
        /// </summary>
        /// <param name="localRemote">true = test between local and remote object; false = test between remote and local object</param>
        /// <returns>is there a problem with the equal subnets or the addresses</returns>
        protected override bool CheckOnSubnetsWithRouter(bool localRemote)
        {
            // Returns true, meaning no problem, as soon as either subnet cannot be found, because
            // there is nothing to compare.
            ICoreObject localSubnetCoreObject = m_PropertyHandler.GetLocalNodeSubnetCoreObject();
            ICoreObject remoteSubnetCoreObject = m_PropertyHandler.GetRemoteNodeSubnetCoreObject();
            if (localSubnetCoreObject == null || remoteSubnetCoreObject == null) return true;
            // Uses the non-short-circuit & operator, so all three comparisons run. The body runs
            // only when the two subnet objects differ. When both nodes share a subnet, the method
            // skips to the final true.
            if (!localSubnetCoreObject.Equals(string.Empty)
                & !remoteSubnetCoreObject.Equals(string.Empty)
                & !localSubnetCoreObject.Equals(remoteSubnetCoreObject))
            { // Router not needed if both nodes are placed on the same subnet

                // The node returned for the flag true is tested only in the local-to-remote
                // direction.
                ICoreObject interfaceNode = WizardBlockService.GetInterfaceNode(this.Service, true);
                // Test Node IP address with the default route address for HMI devices to decide whether testing should be changed 
                // for those devices
                if (interfaceNode != null)
                { // Interface for the local node found
                    if (localRemote)
                    { // between local and remote end
                        // HMI doesn't use a router in any case. It can not react.
                        IConfigObject ocLocalNode = (IConfigObject)this.Service.EvvazaBasicsFacade.GetConfigObject(interfaceNode);
                        // GetAnyAttribute returns the default false when
                        // "NodeIPDefaultRouterAddressUsed" is missing. For example, a local
                        // interface on a different subnet with no default router set makes the
                        // method return false, and the caller then reports "Msg_Subnet_Different".
                        if (!ocLocalNode.AttributeAccess.GetAnyAttribute<Boolean>(
                            "NodeIPDefaultRouterAddressUsed", new AttributeAccessCode(), false))
                            return false;
                    }
                }

                // The node returned for the flag false is needed in both directions. When it is
                // missing, no comparison is possible and the result is true.
                interfaceNode = WizardBlockService.GetInterfaceNode(this.Service, false);
                if (interfaceNode == null) return true; // Comparison not possible

                if (localRemote)
                {
                    // In the local-to-remote direction only the first node's router flag matters.
                    // Having passed that test, the result is true.
                    return true;
                }
                else
                {
                    // HMI doesn't use a route in any case. It can not react in this direction!
                    IConfigObject ocLocalNode = (IConfigObject)this.Service.EvvazaBasicsFacade.GetConfigObject(interfaceNode);
                    // In the remote-to-local direction the second node must use a default router,
                    // or the subnets count as unreachable.
                    if (!ocLocalNode.AttributeAccess.GetAnyAttribute<Boolean>(
                        "NodeIPDefaultRouterAddressUsed", new AttributeAccessCode(), false))
                        return false;
                }
            }

            // Reached for equal subnets or when the router test passed.
            return true;
        }

        /// <summary>
        /// Validates if the remote address is correct
        /// </summary>
        /// <param name="propertyValue">addr</param>
        /// <param name="errorInfo">Error Info Class</param>
        /// <param name="validationState">Validation State</param>
        public override bool ValidateRemoteAddress(
                      Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {

            // A Nullable target is accepted before anything else, even before the value or the
            // data object is inspected.
            if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Nullable)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // Later steps read the local data object without a null check, so its absence is
            // treated as nothing to validate.
            if (propertyValue == null || this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }
            // Unlike the local address, this check runs only after the Nullable and null-value
            // cases have already returned.
            if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
            {
                if (!CheckAddressOtherWay(propertyValue, errorInfo, validationState))
                {
                    return false;
                }
            }
            // Multicast and Broadcast targets carry no remote address to check.
            if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast
                || this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            String addrString = propertyValue as String;
            // The connection type is read before the empty test because CheckAddressEmptyProtocol
            // needs it for the empty case.
            WizardConnectionType connType = (WizardConnectionType)
                this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            if (String.IsNullOrEmpty(addrString))
            {
                return CheckAddressEmptyProtocol(connType, errorInfo, validationState);
            }

            // Check address only, if there is an interface available.
            WizardListElementInterface localInterface =
                this.Service.ConnectorService.PropertyAdapterHandler.LocalInterface;
            // This gives the same result as localInterface?.Node, that is null when either the
            // interface or its node is missing.
            ICoreObject localInterfaceNode = localInterface != null && localInterface.Node != null ? localInterface.Node : null;
            // CP183 - independent of a client/server connection
            if (localInterfaceNode != null && WizardUtilities.GetNodeType(localInterfaceNode) == 7)
            {
                // The same node-type-7 case as in CheckAddressEmptyProtocol accepts any non-empty
                // address without further checks.
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // CP 183 or HMI
            if (this.Service.BlockService != null)
            {
                bool tmpErsatzValue = true;

                // The variable is reused for the node that the block service helper returns for
                // the flag true. The address must then pass both that node's check and the check
                // for the node returned for false.
                localInterfaceNode = WizardBlockService.GetInterfaceNode(this.Service, true);
                if (localInterfaceNode == null)
                {
                    tmpErsatzValue = WizardAddressUtilitiesIp.IsValid(addrString);
                }
                else
                {
                    IConfigBase localConfig= this.Service.EvvazaBasicsFacade.GetConfigObject(localInterfaceNode);
                    // When the node's IP suite is set by another path, the config-based check is
                    // skipped and tmpErsatzValue keeps its value of true.
                    if (!WizardAddressUtilitiesIp.IpSuiteViaOtherPath(localInterfaceNode))
                    {
                        tmpErsatzValue = WizardAddressUtilitiesIp.IsValid((IConfigObject)localConfig, addrString);
                    }
                }
                if (!tmpErsatzValue)
                {
                    this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }

                ICoreObject remoteInterfaceNode = WizardBlockService.GetInterfaceNode(this.Service, false);
                if (remoteInterfaceNode == null)
                {
                    // Reaching this line means the first check passed, so tmpErsatzValue is true.
                    // A remote node whose IP suite comes by another path therefore skips this
                    // second check.
                    tmpErsatzValue = WizardAddressUtilitiesIp.IsValid(addrString);
                }
                else
                {
                    IConfigBase remoteConfig= this.Service.EvvazaBasicsFacade.GetConfigObject(remoteInterfaceNode);
                    if (!WizardAddressUtilitiesIp.IpSuiteViaOtherPath(remoteInterfaceNode))
                    {
                        tmpErsatzValue = WizardAddressUtilitiesIp.IsValid((IConfigObject)remoteConfig, addrString);
                    }
                }
                if (!tmpErsatzValue)
                {
                    this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }

                // Rejects the remote node's cluster IP address when that cluster IP is not active,
                // using the same rule as the local address.
                if (addrString == WizardAddressUtilitiesIp.GetNodeClusterIpAddressString(remoteInterfaceNode) && 
                    !WizardUtilities.IsClusterIpActive(remoteInterfaceNode))
                {
                    this.FillErrorInfoConnBl(errorInfo, "Msg_HSystemIpAddressDisabled", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }
            }

            //IP Address Test with router
            if (!CheckOnSubnetsWithRouter(false))
            {
                // Runs for every address that reaches this point, with or without a block service.
                // The false argument selects the remote-to-local direction.
                this.FillErrorInfo(errorInfo, "Msg_Subnet_Different", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }

            //Connector against the local connector
            if (((IPropertyAdapter)this.Service.GetDictionaryPropertyAdapter(
                "TechFunc.ConnAddressLocal")).PropertyValue as String == addrString)
            {
                // Compares against the local address property "TechFunc.ConnAddressLocal",
                // mirroring the partner check in ValidateLocalAddress.
                this.FillErrorInfo(errorInfo, "Msg_IPAddress_duplicate", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }


            // Connector from the same network to test with the router
            ICoreObject localNodeCoreObject = m_PropertyHandler.GetLocalNodeCoreObject();
            // The net type used below is taken from the local node's subnet, so the remote address
            // is judged by the local side's network type.
            ICoreObject subnetCoreObject = m_PropertyHandler.GetLocalNodeSubnetCoreObject();
            if (localNodeCoreObject == null || subnetCoreObject == null)
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // Ethernet needs only an IP syntax check here, because the router and cluster checks
            // already ran above.
            NetType netType = (NetType)this.Service.Navigation.GetNetTypeFromSubnet(subnetCoreObject);
            switch (netType)
            {
                case NetType.Ethernet:
                    if (!WizardAddressUtilitiesIp.IsValid(addrString))
                    {
                        this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    break;

                // Mpi and Profibus addresses must parse as a whole number, with the same rule as
                // the local address.
                case NetType.Mpi:
                case NetType.Profibus:
                    Int64 iAddrString;
                    if (Int64.TryParse(addrString, out iAddrString)) // EUI are valid numbers
                        break;
                    this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;

            }
            // Every check passed, or the net type matched no case of the switch.
            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            this.Service.UpdateIconState(true, validationState);
            return true;
        }



        /// <summary>
        /// Validates the Local Storage Location
        /// </summary>
        /// <param name="propertyValue">WizardListElementStorage</param>
        /// <param name="errorInfo">Error Info Class</param>
        /// <param name="validationState">Validation State</param>
        public override bool ValidateLocalStorage(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {

            // A storage list element comes from the selection list and is checked by name lookup.
            // Any other value is treated as typed text and checked by block lookup and name
            // format.
            WizardListElementStorage storageElement = propertyValue as WizardListElementStorage;
            if (storageElement != null)
            {
                ICoreObject localTarget = this.Service.EditorSupport.DataContainer.LocalTarget;
                // The element's ToString result serves as the block name for both the empty test
                // and the lookup.
                string description = storageElement.ToString();
                //Local Storage empty
                if (String.IsNullOrEmpty(description) && 
                    this.Service.EditorSupport.DataContainer.RemoteTarget != null &&
                    this.Service.EditorSupport.DataContainer.RemoteTarget.TargetType != WizardControllerTargetType.Nullable &&
                    this.Service.EditorSupport.DataContainer.RemoteTarget.TargetType != WizardControllerTargetType.Unknown)
                {
                    // An empty name is an error only when a real remote target exists. With a
                    // null, Nullable or Unknown remote target, the empty name goes on to the
                    // lookup.
                    this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }

                //Does the local IDB exist? 
                bool isDuplicated;
                // TryToGetUdt returns null when no single block is found, and reports through
                // isDuplicated whether the name matched more than one block.
                if (Service.BlockService.TryToGetUdt(localTarget, description, out isDuplicated) == null)
                {
                    // A duplicate name ends validation with false, and no message or icon is
                    // written at this point.
                    if (isDuplicated)
                        return false;

                    // A new element stands for a block that does not exist yet, so finding no
                    // block is expected and accepted.
                    if (storageElement.IsNew)
                    {
                        this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                        this.Service.UpdateIconState(true, validationState);
                        return true;
                    }
                    else
                    {
                        this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }
                }
                // If the data block is type safe, but no CPU is available, which supports
                // type safe data block --> error.
                if (Object.ReferenceEquals(storageElement.CoreObject, Service.EditorSupport.DataContainer.LocalUdt) &&
                    Service.EditorSupport.DataContainer.DataObjectLocal != null &&
                    Service.EditorSupport.DataContainer.DataObjectLocal.IsTypeSafeDb &&
                    !WizardUtilities.CpuSupportsTypeSafeDBs(localTarget))
                {
                    // The data manager's DbType is passed as a message argument. The method
                    // returns true while the icon shows the error.
                    this.FillErrorInfo(errorInfo, "Msg_Storage_TypeSafeNotSupported", ErrorState.Error,
                        Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType);
                    this.Service.UpdateIconState(false, validationState);
                    return true;
                }
            }
            else
            {
                // A Nullable remote target skips the text checks entirely and reaches the success
                // at the end.
                if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Nullable)
                {
                    String propertyValueString = propertyValue as String;
                    if (propertyValueString != null)
                    {
                        // Trimming makes whitespace-only input count as empty. For example, "   "
                        // becomes "" and is reported as missing storage.
                        propertyValueString = propertyValueString.Trim();
                    }

                    if (String.IsNullOrEmpty(propertyValueString))
                    {
                        this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }

                    ICoreObject localTarget = this.Service.EditorSupport.DataContainer.LocalTarget;
                    // The symbolic name is tried first, and the ?? operator falls back to the
                    // absolute name only when that lookup returns null.
                    ICoreObject symbolicNameBlock = Service.BlockService.TryToGetBlockBySymbolicName(localTarget, propertyValueString)
                        ?? Service.BlockService.TryToGetBlockByAbsoluteName(localTarget, propertyValueString);

                    if (symbolicNameBlock != null)
                    {
                        // If the data block is type safe, but no CPU is available, which supports
                        // type safe data block --> error.
                        if (Object.ReferenceEquals(Service.LocalUdt, symbolicNameBlock) &&
                            !WizardUtilities.CpuSupportsTypeSafeDBs(localTarget) &&
                            Service.EditorSupport.DataContainer.DataObjectLocal.IsTypeSafeDb)
                        {
                            // The type-safe mismatch is reported with DbType as the argument and a
                            // negative icon, yet the method returns true.
                            this.FillErrorInfo(errorInfo, "Msg_Storage_TypeSafeNotSupported", ErrorState.Error, 
                                Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType);
                            this.Service.UpdateIconState(false, validationState);
                            return true;
                        }

                        // An existing block is valid only if HasBlockTconRightStructure accepts
                        // its structure. Otherwise the format is reported as invalid.
                        if (WizardBlockService.HasBlockTconRightStructure(Service.EditorSupport.DataContainer.LocalTarget,
                            symbolicNameBlock))
                        {
                            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                            this.Service.UpdateIconState(true, validationState);
                            return true;
                        }
                        else
                        {
                            this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
                            this.Service.UpdateIconState(false, validationState);
                            return false;
                        }
                    }
                    else if (WizardBlockUtilities.IsConnectValueAnyPointer(propertyValueString))
                    {
                        // Text that IsConnectValueAnyPointer recognizes but that names no existing
                        // block is reported as missing storage.
                        this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }
                    else if (!WizardBlockService.IsValidSymbolicName(propertyValueString))
                    {
                        // A well-formed symbolic name that matches no block is not rejected and
                        // falls through to success.
                        this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }

                }
            }
            // Reached by the list-element path when no error applied, by a Nullable target, or by
            // a valid unknown name.
            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            this.Service.UpdateIconState(true, validationState);
            return true;
        }

        /// <summary>
        /// Validates a connector interface block and the index of this block
        /// </summary>
        /// <param name="propertyValue">WizardListElementInterface</param>
        /// <param name="errorInfo">Error Info Class</param>
        /// <param name="validationState">Validation State</param>
        /// <param name="isLocal">Local end?</param>
        public override bool ValidateInterfaceModule(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool isLocal = true)
        {
            // Only a list element is checked here. Any other value, including null, goes straight
            // to the base validation at the end.
            WizardListElementInterface newInterface = propertyValue as WizardListElementInterface;
            if (newInterface != null)
            {
                if (newInterface.Node == null)
                {
                    // An element without a node has no target to validate.
                    this.FillErrorInfo(errorInfo, "Msg_Target_Null", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }

                // isLocal selects which utility check applies, so one method serves both the local
                // and the remote interface field.
                if ((isLocal && !Service.Utilities.CheckLocalInterface(newInterface)) ||
                    (!isLocal && !Service.Utilities.CheckRemoteInterface(newInterface)))
                {
                    this.FillErrorInfo(errorInfo, "Msg_Interface_DoesNotSupportConnectionType", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return true; //We set source back, so there is no real error.
                }

                // Test whether the interface is not deactivated
                if (WizardAddressUtilitiesIp.IsInterfaceDeactivated(newInterface.Node))
                {
                    // A deactivated interface is reported but, as with the previous check, the
                    // method returns true.
                    this.FillErrorInfo(errorInfo, "Msg_InterfaceDeactivated", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return true; //We set source back, so there is no real error.
                }

                ICoreObject nodeCarrier = null;
                if (newInterface.Node != null)
                {
                    // Finds the node's carrier and then the object linked to it as
                    // LogicalContainer. When no carrier exists, host stays null and null is passed
                    // to both onboard-CP checks.
                    nodeCarrier = this.Service.Navigation.GetNodeCarrier(newInterface.Node);
                }
                ICoreObject host = null;
                if (nodeCarrier != null)
                {
                    host = nodeCarrier.GetLinkedObject(BaseDeviceItemData.LogicalContainer);
                }
                if (!Service.Utilities.IsOnboardCpAssignment(newInterface.Node, host))
                {
                    // This message comes through FillErrorInfoConnBl. The icon goes negative while
                    // the method returns true.
                    this.FillErrorInfoConnBl(errorInfo, "Msg_ConnectionLocalOnBoardCpAssigmentError", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return true; //We set source back, so there is no real error.
                }

                if (!Service.Utilities.IsOnboardCpAssignmentPcPlusWinAc(newInterface.Node, host))
                {
                    // The description text is set directly from GetResourceStringFromConnBl.
                    // FillErrorInfo is then called with an empty key only to set the Error state.
                    errorInfo.ErrorDescription = Service.Utilities.GetResourceStringFromConnBl(
                        "Msg_ConnectionLocalOnBoardCpAssigmentPcPlusWinAcError");
                    this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return true; //We set source back, so there is no real error.
                }
            }

            // Reached by a non-element value or by an element that passed every check above. The
            // base validation then decides the result.
            return base.ValidateInterfaceModule(propertyValue, errorInfo, validationState, isLocal);
        }

        /// <summary>
        /// Validates the remote Store Location. Since combo box edit, can't edit the field in remote storage
        /// </summary>
        /// <param name="propertyValue">WizardListElementStorage</param>
        /// <param name="errorInfo">Error Info Class</param>
        /// <param name="validationState">Validation State</param>
        public override bool ValidateRemoteStorage(
                          Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // As in the local version, a list element is checked by lookup and any other value is
            // treated as typed text.
            WizardListElementStorage storageElement = propertyValue as WizardListElementStorage;
            if (storageElement != null)
            {
                if (storageElement.IsNew)
                {
                    // A new element is accepted without a lookup, because its block is not
                    // expected to exist yet.
                    this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                    this.Service.UpdateIconState(true, validationState);
                    return true;
                }

                // Only Specific and other non-group target types need an existing block on the
                // remote target. The && chain calls TryToGetUdt only after the target type has
                // passed the earlier tests.
                if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific
                    && this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast
                    && this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast
                    && this.Service.BlockService.TryToGetUdt(this.Service.RemoteTarget.Target, storageElement.ToString()) == null)
                {
                    this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                    this.Service.UpdateIconState(false, validationState);
                    return false;
                }
            }
            else
            {
                // Typed text is checked only for a Specific target. All other target types fall
                // through to success.
                if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
                {
                    if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
                    {
                        // Without a local data object, typed remote storage is accepted unchecked.
                        this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                        this.Service.UpdateIconState(true, validationState);
                        return true;
                    }

                    String propertyValueString = propertyValue as String;
                    if (propertyValueString != null)
                    {
                        propertyValueString = propertyValueString.Trim();
                    }

                    if (String.IsNullOrEmpty(propertyValueString))
                    {
                        this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }

                    ICoreObject remoteTarget = this.Service.RemoteTarget.Target;
                    // The symbolic name is tried first, and the absolute name is looked up on the
                    // remote target only when that returns null.
                    ICoreObject symbolicNameBlock = Service.BlockService.TryToGetBlockBySymbolicName(remoteTarget, propertyValueString)
                        ?? Service.BlockService.TryToGetBlockByAbsoluteName(remoteTarget, propertyValueString);

                    if (symbolicNameBlock != null)
                    {
                        IWizardDataContainer dataContainer = this.Service.EditorSupport.DataContainer;
                        // Existing blocks can only be used if the data layer and the block node 
                        // combination is valid (otherwise the typesafe flag does not match with
                        // the type of the block)
                        
                        IWizardDataObject remoteDataObject = dataContainer.DataObjectRemote;
                        // The node and data-layer test runs only when the found block is the
                        // remote data object's own core object. Object.Equals copes with a null
                        // core object.
                        if (remoteDataObject != null
                            && Object.Equals(symbolicNameBlock, remoteDataObject.CoreObject))
                        { 
                            WizardListElementInterface remoteInterface = dataContainer.RemoteInterface;
                            if (remoteInterface != null)
                            {
                                ICoreObject remoteInterfaceCO = remoteInterface.Node;
                                if (!IsNodeDataLayerCombinationAllowed(remoteTarget, remoteInterfaceCO, 
                                        remoteDataObject))
                                {
                                    // The arguments are the DbType and the interface's
                                    // Description, or NamedDescription.Value when Description is
                                    // null. The method returns true with an error icon.
                                    this.FillErrorInfo(errorInfo, "Msg_Storage_InterfaceMismatch", ErrorState.Error,
                                        remoteDataObject.DataManager.DbType, remoteInterface.Description ?? remoteInterface.NamedDescription.Value);
                                    this.Service.UpdateIconState(false, validationState);
                                    return true;
                                }
                            }
                        }
                        // An existing remote block must have the structure that
                        // HasBlockTconRightStructure accepts.
                        if (WizardBlockService.HasBlockTconRightStructure(this.Service.RemoteTarget.Target, symbolicNameBlock))
                        {
                            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                            this.Service.UpdateIconState(true, validationState);
                            return true;
                        }
                        else
                        {
                            this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
                            this.Service.UpdateIconState(false, validationState);
                            return false;
                        }
                    }
                    else if (!WizardBlockService.IsValidSymbolicName(propertyValueString))
                    {
                        // As with local storage, a well-formed name that matches no block is
                        // accepted.
                        this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
                        this.Service.UpdateIconState(false, validationState);
                        return false;
                    }

                }
            }
            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            this.Service.UpdateIconState(true, validationState);
            return true;
        }


        /// <summary>
        /// Validates if the local Port Number has a correct value
        /// </summary>
        /// <param name="propertyValue">Port Number</param>
        /// <param name="errorInfo">Error Info Class</param>
        /// <param name="validationState">Validation State</param>
        public override bool ValidateLocalPortNumber(
                 Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Returns false without writing error info or changing the icon when there is no local
            // data object.
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
                return false;

            // An empty local port is allowed only when active_est is 0, and for TCP in every case.
            // For example, UDP with active_est 1 and an empty local port gives allowEmpty false,
            // TryParse fails, and "Msg_Port_InvalidValue" is reported.
            Boolean allowEmpty = Convert.ToByte(
                this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est")) == 0;

            if ((WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue(
                "connectiontype") == WizardConnectionType.TCP)
            {
                allowEmpty = true; // TCP Connections can be empty as client --> take local port
            }
            return ValidatePortNumber(propertyValue, errorInfo, validationState, allowEmpty);
        }

        public override bool ValidateRemotePortNumber(
                Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
                return false;

            // This mirrors the local rule: an empty remote port is allowed when active_est is 1,
            // and for TCP always.
            Boolean allowEmpty = Convert.ToByte(
                this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est")) == 1; ;

            if ((WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue(
                "connectiontype") == WizardConnectionType.TCP)
            {
                allowEmpty = true; // TCP Connections can be empty as client --> take local port
            }
            return ValidatePortNumber(propertyValue, errorInfo, validationState, allowEmpty);
        }

        protected override bool ValidatePortNumber(
                object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool allowEmptyString)
        {
            // Accepts the value with a positive icon but leaves the error info unchanged.
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // Validation of the port number is necessary
            if (!ValidationOfPortNumberRequired())
            {
                // Connection types other than TCP and UDP need no port, so any value is accepted
                // and the error info is left unchanged.
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            // A value that is not a string becomes null, which passes when empty values are
            // allowed and otherwise fails to parse.
            String propertyValueString = propertyValue as String;

            // This check should be prevent after the general handling of the empty value
            // for example from another second level validation
            if (allowEmptyString && String.IsNullOrEmpty(propertyValueString))
            {
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            Int32 portNumber;
            // TryParse fails on empty text, on non-digits, and on numbers outside the Int32 range
            // such as "99999999999".
            if (!Int32.TryParse(propertyValueString, out portNumber))
            {
                if (validationState.PropertyName == "TechFunc.RemotePort" &&
                    ((WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue(
                    "connectiontype") == WizardConnectionType.UDP))
                {
                    // For UDP, an unparseable remote port, for example an empty one when empty is
                    // not allowed, is still accepted.
                    this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                    this.Service.UpdateIconState(true, validationState);
                    return true;
                }
                this.FillErrorInfo(errorInfo, "Msg_Port_InvalidValue", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }

            if (!IsPortAccepted(portNumber))
            {
                // IsPortAccepted, which is defined outside this class, sets the allowed range. A
                // port outside it is a hard error.
                this.FillErrorInfo(errorInfo, "Msg_Port_OutOfRange", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }

            if (!IsPortNumberRecommended(portNumber))
            {
                this.FillErrorInfo(errorInfo, "Msg_Port_NotRecommended", ErrorState.Warning);
                this.Service.UpdateIconState(true, validationState);
                return true;    // don't block the input of the user
            }

            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            this.Service.UpdateIconState(true, validationState);
            return true;
        }

        protected override bool ValidationOfPortNumberRequired()
        {
            // Without a local data object no port check is needed. This also keeps the cast below
            // from reading a missing object.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return false;
            }

            WizardConnectionType connectionType = (WizardConnectionType)
                Service.EditorSupport.DataContainer.DataObjectLocal.GetValue(
                "connectiontype");
            // Only TCP and UDP connections carry port numbers. Every other connection type returns
            // false.
            if (connectionType == WizardConnectionType.TCP ||
                connectionType == WizardConnectionType.UDP)
            {
                return true;
            }

            return false;
        }

        public override bool ValidateAsciiTsapRemote(
            object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The two flags are false for Unspecific, Broadcast and Multicast targets and true for
            // every other target type.
            if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
                return ValidateAsciiTsap(propertyValue, errorInfo, validationState, false, false);
            }
            else
            {
                return ValidateAsciiTsap(propertyValue, errorInfo, validationState, true, true);
            }
        }

        protected override bool ValidateTsapId(
            object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool checkLengthOnly, bool remote)
        {
            // When the base rule says no TSAP is needed, the value is accepted with a positive
            // icon and the error info is left unchanged.
            if (ValidationOfTsapRequired() == false)
            {
                Service.UpdateIconState(true, validationState);
                return true;
            }

            String propertyValueString = propertyValue as String;
            if (propertyValueString == null)
            {
                // A value that is not a string, or null, is an invalid TSAP.
                FillErrorInfo(errorInfo, "Msg_TsapId_InvalidValue", ErrorState.Error);
                Service.UpdateIconState(false, validationState);
                return false;
            }

            // Trim string to ensure that no white spaces are in the beginning or at the end 
            propertyValueString = propertyValueString.Trim();

            // Remote TSAPs where the targets are Unspecific, Multicast and Broadcast don't need
            // an empty TSAP, because the connection uses activeESTConnectionIds.
            if (propertyValueString.Length == 0 &&
                (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific ||
                    Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast ||
                    Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast))
            {
                // This test looks only at the remote target type, not at the remote flag, so an
                // empty local TSAP is accepted for the same targets.
                this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            Byte[] parts;
            // The text is parsed into bytes by WizardTsapUtilities. Unparseable text is reported
            // as invalid.
            if (!WizardTsapUtilities.TryParseTsapId(propertyValueString, out parts))
            {
                FillErrorInfo(errorInfo, "Msg_TsapId_InvalidValue", ErrorState.Error);
                Service.UpdateIconState(false, validationState);
                return false;
            }
            // Up to 16 bytes are allowed. A 17-byte TSAP fails here.
            if (parts.Length > 16)
            {
                FillErrorInfo(errorInfo, "Msg_TsapId_MaximumSize", ErrorState.Error);
                Service.UpdateIconState(false, validationState);
                return false;
            }
            if (checkLengthOnly)
            {
                // The length-only mode stops once parsing and the size limit have passed, and
                // skips the format rules below.
                FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
                Service.UpdateIconState(true, validationState);
                return true;
            }

            // Specify a slot for the rack slot computing according to the TSAP value
            byte slot = 1;
            // The target is chosen by property name. Any other property name leaves it null, and
            // the rack slot then stays 1 unless IsSystemClassic accepts null.
            ICoreObject localTarget = null;

            if (validationState.PropertyName == "TechFunc.LocalTsapId")
            {
                localTarget = Service.EditorSupport.DataContainer.LocalTarget;
            }
            else if (validationState.PropertyName == "TechFunc.RemoteTsapId")
            {
                localTarget = Service.RemoteTarget.Target;
            }
            if (WizardUtilities.IsSystemClassic(localTarget))
            {
                // For a classic system, the target's rack slot replaces the default slot 1 in the
                // extension-value test.
                slot = Service.Utilities.GetRackSlot(localTarget);
            }

            // Extended TSAP or ASCII-TSAP
            if (WizardTsapUtilities.StartsWithExtensionValues(parts, slot) == false &&
                WizardTsapUtilities.StartsWithAsciiValues(parts) == false)
            {
                // The bytes must either start with the extension values for the computed slot or
                // start with ASCII values. Otherwise the format is wrong.
                FillErrorInfo(errorInfo, "Msg_TsapId_WrongFormat", ErrorState.Error);
                Service.UpdateIconState(false, validationState);
                return false;
            }

            FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);
            Service.UpdateIconState(true, validationState);
            return true;
        }

        public override bool ValidateTsapIdLocal(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The local TSAP always gets the full format check, with the remote flag false.
            return ValidateTsapId(propertyValue, errorInfo, validationState, false, false);
        }

        public override bool ValidateTsapIdRemote(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // A Specific target gets the full format check. Unspecific, Broadcast and Multicast
            // targets get the length check only. Any other type, such as Nullable, fails with a
            // negative icon and no message.
            switch (Service.RemoteTarget.TargetType)
            {
                case WizardControllerTargetType.Specific:
                    return ValidateTsapId(propertyValue, errorInfo, validationState, false, true);
                case WizardControllerTargetType.Unspecific:
                case WizardControllerTargetType.Broadcast:
                case WizardControllerTargetType.Multicast:
                    return ValidateTsapId(propertyValue, errorInfo, validationState, true, true);
                default:
                    Service.UpdateIconState(false, validationState);
                    return false;
            }
        }

        public override bool ValidateLocalSubnet(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Both subnet fields ignore the entered value and run the same node and subnet check.
            return ValidateSubnet(errorInfo, validationState);
        }

        public override bool ValidateRemoteSubnet(
            Object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return ValidateSubnet(errorInfo, validationState);
        }

        /// <summary>
        /// Validates the subnet
        /// </summary>
        /// <param name="errorInfo">errorInfo</param>
        /// <param name="validationState">validationState</param>
        /// <returns>validation result</returns>
        private Boolean ValidateSubnet(IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Clears the error info first, so the later successful returns leave it empty.
            this.FillErrorInfo(errorInfo, String.Empty, ErrorState.Empty);

            // Without the handler no nodes can be looked up, so the result is false and the icon
            // is left unchanged.
            if (m_PropertyHandler == null)
                return false;

            ICoreObject localNodeCoreObject = m_PropertyHandler.GetLocalNodeCoreObject();
            if (m_PropertyHandler.GetRemoteNodeCoreObject() == null || localNodeCoreObject == null)
            {
                // When either node is missing, a subnet is not required yet and the field is
                // accepted.
                this.Service.UpdateIconState(true, validationState);
                return true;
            }

            String nameLocalSCO = this.Service.Navigation.GetNameFromCoreObject(
                m_PropertyHandler.GetLocalNodeSubnetCoreObject());
            String nameRemoteSCO = this.Service.Navigation.GetNameFromCoreObject(
                m_PropertyHandler.GetRemoteNodeSubnetCoreObject());

            // A subnet whose name is empty on either side counts as missing. For example, a named
            // local subnet with an unnamed remote subnet yields "Msg_Subnet_Missing".
            if (nameLocalSCO.Length == 0 || nameRemoteSCO.Length == 0)
            {
                this.FillErrorInfo(errorInfo, "Msg_Subnet_Missing", ErrorState.Error);
                this.Service.UpdateIconState(false, validationState);
                return false;
            }

            this.Service.UpdateIconState(true, validationState);
            return true;
        }

        protected override bool ValidationOfRemoteConnectionIdRequired()
        {
            WizardControllerTargetType targetType = this.Service.RemoteTarget.TargetType;
            switch (targetType)
            {
                // A Nullable target has no remote end, so no remote connection ID is checked.
                case WizardControllerTargetType.Nullable:
                    return false;
                // Unspecific, Broadcast and Multicast targets need no remote connection ID.
                case WizardControllerTargetType.Unspecific:
                case WizardControllerTargetType.Broadcast:
                case WizardControllerTargetType.Multicast:
                    return false;
                default:
                    // Any other target type needs the ID only when both a local and a remote UDT
                    // are present.
                    return (Service.LocalUdt != null && Service.RemoteUdt != null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Drops the handler reference when disposing explicitly. After that,
                // ValidateSubnet returns false, and the other methods that use the handler must
                // not be called.
                m_PropertyHandler = null;
            }

            // The base class releases its own resources after this class's state is cleared.
            base.Dispose(disposing);
        }
    }
}
