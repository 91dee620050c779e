/*
 * Supplies the communication wizard's property adapters with the values they show and applies the
 * values a user enters. Getters take their data from one of two places: the local data object's DB
 * items, or, when the local DB is a TCON_Configured one, the attributes of the connection points
 * in the connection info that data object returns. Setters write through
 * IWizardDataObject.SetValue or through Service.Utilities.ChangeConnection, mirror the value into
 * the partner's data object where a counterpart exists, and then refresh the dependent adapters.
 * The inherited RemoteInterface is shared state: GetRemoteInterface caches into it and the
 * configured-connection setters recompute it. Most getters hand their result to
 * adapter.ValidateValue before they return it.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;

namespace Siemens.Welrator.Evvaza.Communications.UCWizard
{
    /// <summary>
    /// Class UCPropertyAdapterHandler- handles the property adapters specific for the Communication UC Wizard.
    /// </summary>
    internal class UcPropertyAdapterHandler: WizardPropertyAdapterHandler
    {
        /// <summary>
        /// Attribute name that SetLocalLSAP writes. GetLocalLSAP reads "ConnLocalLsap" instead, so
        /// the value is written under this name and read back under the other one.
        /// </summary>
        private const string connLocalLsapVirtual = "ConnLocalLsapVirtual";
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="service">service</param>
        internal UcPropertyAdapterHandler(ITService service)
            : base(service)
        {
        }

        /// <summary>
        /// Determines the Interface Element from connection information to a CPU without interface.
        /// </summary>
        /// <param name="isLocal">a value indicating the local or remote type of the interfaces.</param>
        /// <returns>An WizardListElementInterface element.</returns>
        internal override WizardListElementInterface DetermineInterfaceFromWizardConfig(bool isLocal)
        {
            // Finds an interface for one side by trying several sources in order. It first looks
            // for an element whose node matches the selected connection type. If none matches, FDL
            // and ISO get a CreationIgnored marker, an unknown local target gets the base class's
            // local interface, configured-connection mode gets a search by node type, and any
            // other case gets the first list entry. An empty list ends in a CreationIgnored
            // marker.
            StandardValuesCollection interfaces = isLocal ? GetLocalInterfaceList(null) : GetRemoteInterfaceList(null);
            // GetInterfaceList returns null when the basics facade is missing. Callers such as
            // GetRemoteSubnet and GetRemoteInterface must therefore accept a null result.
            if (interfaces == null)
            {
                return null;
            }

            WizardListElementInterface returnList = null;

            // The typed search runs only when a connection type has been chosen. With Unknown,
            // control goes straight to the fallbacks below.
            if (AdapterSelectedConnType != WizardConnectionType.Unknown)
            {
                bool found = false;

                foreach (object tmp in interfaces)
                {
                    // Entries of other types are skipped. returnList holds the candidate currently
                    // being tested and is returned only when found is set, so a non-matching last
                    // element never leaks out.
                    returnList = tmp as WizardListElementInterface;
                    if (returnList != null)
                    {
                        AttributeAccessCode attributeAccess = new AttributeAccessCode();

                        // A node without a lean config object cannot be checked for its
                        // attributes, so that candidate is skipped rather than accepted.
                        var config = Service.EvvazaBasicsFacade.GetLeanConfigObject(returnList.Node);
                        if (config == null)
                        {
                            continue; // try next element of returnList
                        }

                        // Clears the access code before the attribute read, so that its Code
                        // afterwards reflects only that one read.
                        attributeAccess.Reset();

                        switch (AdapterSelectedConnType)
                        {
                            case WizardConnectionType.ISOonTCP:
                            case WizardConnectionType.Unknown:
                            case WizardConnectionType.TCP:
                            {
                                // TCP and ISOonTCP share this test. A NodeType that cannot be read
                                // comes back as the -1 default and so never matches.
                                var isNodeTypeTcpIp = config.AttributeAccess.GetAnyAttribute(
                                    "NodeType",
                                    attributeAccess,
                                    -1);
                                // Only a NodeType of exactly 3 counts as a match for these
                                // connection types. For example, a node that reports 1 is passed
                                // over here, although the FDL branch would accept it.
                                if (isNodeTypeTcpIp >= 0 && isNodeTypeTcpIp == 3)
                                {
                                    found = true;
                                }

                                break;
                            }

                            case WizardConnectionType.ISO:
                            {
                                // For ISO, the attribute must be readable, because the access code
                                // is checked, and it must be true. A node without the attribute
                                // returns the false default and does not match.
                                var nodeMacProtocolUsed = config.AttributeAccess.GetAnyAttribute(
                                                              "NodeMacProtocolUsed",
                                                              attributeAccess,
                                                              false);
                                if (attributeAccess.Code
                                    == AttributeAccessCode.AccessCode.AttributeAccessOk
                                    && nodeMacProtocolUsed)
                                {
                                    found = true;
                                }

                                break;
                            }

                            case WizardConnectionType.FDL:
                            {
                                // The FDL test mirrors the TCP one but needs a NodeType of exactly
                                // 1. The -1 default for an unreadable attribute fails it.
                                var isNodeTypeProfiBus = config.AttributeAccess.GetAnyAttribute(
                                    "NodeType",
                                    attributeAccess,
                                    -1);
                                if (isNodeTypeProfiBus >= 0 && isNodeTypeProfiBus == 1)
                                {
                                    found = true;
                                }

                                break;
                            }
                        }

                        // Found interface node
                        if (found)
                        {
                            // Stops at the first match, so returnList keeps that element. Later
                            // entries that would also match are never considered.
                            break;
                        }
                    }
                }

                if (found)
                {
                    return returnList;
                }
            }

            // For FDL and ISO without a matching node, the code does not fall back to some other
            // interface. It returns a node-less element marked CreationIgnored, and callers such
            // as GetRemoteSubnet treat that as having no subnet.
            if (AdapterSelectedConnType == WizardConnectionType.FDL ||
                AdapterSelectedConnType == WizardConnectionType.ISO)
           
            {
                // Known by upper layers but not present in target configuration
                return new WizardListElementInterface(WizardInterfaceStatusType.CreationIgnored);
            }

            // When the local target is of unknown type, the base class's local interface lookup is
            // used no matter which side was asked for.
            if (IsUnknownTarget(Service.EditorSupport.DataContainer.LocalTarget))
            {
                // In particular Unknown Station without DB. Take the first PG of the PG list.

                return GetLocalInterface(null);
            }

            // In configured-connection mode without a local data object, the first interface whose
            // node type is not 7 is taken. Otherwise the nearest, meaning the first, entry of the
            // list is used.
            if (interfaces.Count > 0)
            {
                // Is ConfigurationMode UseConfigurationConnection ?
                if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
                {
                    // Search an interface with a link
                    if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
                    {
                        // Entries without a node are skipped. If every entry is skipped or has
                        // node type 7, control falls through to the first-entry choice below.
                        foreach (object tmp in interfaces)
                        {
                            WizardListElementInterface elem =
                                tmp as WizardListElementInterface;
                            if ((elem != null) && (elem.Node != null))
                            {
                                if (WizardUtilities.GetNodeType(elem.Node) != 7)
                                {
                                    return elem;
                                }
                            }
                        }
                    }
                }

                // The direct cast expects index 0 to hold a WizardListElementInterface.
                // GetInterfaceList builds its lists from such elements.
                var nearestList = (WizardListElementInterface)interfaces[0];

                return nearestList;
            }

            // Reached only when the list is empty. For example, a configured connection without
            // connection info yields an empty list and ends here.
            return new WizardListElementInterface(
                WizardInterfaceStatusType.CreationIgnored);
        }

        /// <summary>
        /// Sets the local interface dependent on the property value.
        /// </summary>
        /// <param name="propertyValue">The value, which has to be set.</param>
        internal void SetLocalInterfaceForConfiguredConnection(object propertyValue)
        {
            // Moves a TCON_Configured connection's local end to the chosen interface, rebinds the
            // data object to the new local connection point, and sets the boolean attribute on
            // both points when the node type is 3. It then recomputes RemoteInterface from the
            // updated connection and refreshes the dependent adapters.
            if (propertyValue == null)
            {
                return;
            }

            // A value that is not an interface element leaves interfaceList null. The connection
            // is then not changed, but RemoteInterface is still recomputed and the adapters are
            // still refreshed.
            WizardListElementInterface interfaceList = propertyValue as WizardListElementInterface;
            WizardBaseService service = this.Service as WizardBaseService;
            // Nothing can be changed without a local data object. The null check on objectLocal
            // below repeats this condition.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            // 1. Create or get connection info
            IConnInfo tempConInfo;
            TCON_Configured db = null;
            var objectLocal = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (objectLocal != null)
            {
                // Only TCON_Configured DBs carry connection info. Any other DB type returns
                // without changing anything.
                db = objectLocal.DataManager.DbData as TCON_Configured;
            }

            if (db == null)
            {
                return;
            }

            // If no connection info exists yet for the data object's connection point, the block
            // service's current connection point is bound first, and the info is then read through
            // the data object. Without that point the method gives up.
            var holdConInfo = Service.Utilities.ConnectionService.GetConnInfoForConnPoint(objectLocal.ConnPoint);
            if (holdConInfo == null)
            {
                ICoreObject connectionPoint = Service.BlockService.GetCurrentConnectionPoint();
                if (connectionPoint == null)
                {
                    return;
                }

                objectLocal.SetConfiguredConnPoint(connectionPoint);
                tempConInfo = objectLocal.GetConnInfo();
            }
            else
            {
                tempConInfo = holdConInfo;
            }

            // 2. Change the connection to new node
            if (interfaceList != null && interfaceList.Node != null)
            {
	            // Moves the connection to the selected node with change code 1. The remote-side
	            // setter uses 3 and the attribute setters use 9.
	            Service.Utilities.ChangeConnection(
                    service,
                    tempConInfo,
                    1,
                    interfaceList.Node, string.Empty);

	            // The change can replace the local connection point. Rebinding the data object and
	            // reading the info again makes the following attribute steps and RemoteInterface
	            // use the new connection rather than the old one.
	            objectLocal.SetConfiguredConnPoint(tempConInfo.LocalConnPointCoreObject);
	            tempConInfo = objectLocal.GetConnInfo();

                // Set TCP transport if no substructure was selected already
	            if (WizardUtilities.GetNodeType(interfaceList.Node) == 3)
                {
		            // Runs only when a remote point exists. The read defaults to true, so a point
		            // that lacks the attribute is treated as already set and is not written.
		            if (tempConInfo != null && tempConInfo.RemoteConnPoint != null)
		            {
			            AttributeAccessCode accessCode = new AttributeAccessCode();
			            bool isS7TcpIp = tempConInfo.RemoteConnPoint.AttributeAccess.GetAnyAttribute("ConnS7TcpIp", accessCode, true);
			            if (!isS7TcpIp)
			            {
				            // The access code returned by the setter replaces the reader's one. It
				            // is reset below so that the local read starts clean.
				            accessCode = tempConInfo.RemoteConnPoint.AttributeAccess.SetAnyAttribute("ConnS7TcpIp", true);
			            }

			            accessCode.Reset();
			            // Repeats the same read-then-set on the local point, so both ends end up
			            // with the flag true.
			            isS7TcpIp = tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute("ConnS7TcpIp", accessCode, true);
			            if (!isS7TcpIp)
			            {
				            tempConInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute("ConnS7TcpIp", true);
			            }
		            }
	            }
            }

            // Derives the remote interface from the updated connection, so the partner interface
            // cell follows the new local choice.
            RemoteInterface = GetInterfaceFromConfiguredConnection(tempConInfo, false, false);

            RefreshLocalInterfaceDependentAdapters();
        }

        /// <summary>
        /// Sets the remote interface dependent on the property value.
        /// </summary>
        /// <param name="propertyValue">The value, which has to be set.</param>
        internal void SetRemoteInterfaceForConfiguredConnection(object propertyValue)
        {
            // The remote-side counterpart of SetLocalInterfaceForConfiguredConnection. It moves
            // the connection's partner end to the chosen node with change code 3, rebinds the data
            // object to the local connection point, and sets the boolean attribute on both points
            // for node type 3. Unlike the local setter, it leaves RemoteInterface as it is.
            if (propertyValue == null)
            {
                return;
            }

            var interfaceList = propertyValue as WizardListElementInterface;
            var service = Service as WizardBaseService;

            IWizardDataObject objectLocal = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (objectLocal == null)
            {
                return;
            }

            // Only TCON_Configured DBs are handled. For any other DB type the selection has no
            // effect here.
            if (!(objectLocal.DataManager.DbData is TCON_Configured))
            {
                return;
            }

            IConnInfo tempConInfo;
            // Starts from the data object's own connection info. If there is none, the info is
            // looked up through the config object of the current connection point, and that lookup
            // may return null.
            IConnInfo holdConInfo = objectLocal.GetConnInfo();
            if (holdConInfo == null)
            {
                ICoreObject connectionPoint = Service.BlockService.GetCurrentConnectionPoint();
                if (connectionPoint == null)
                {
                    return;
                }

                IConfigBase config = Service.EvvazaBasicsFacade.GetConfigObject(connectionPoint);

                tempConInfo = Service.Utilities.ConnectionService.GetConnInfoForConnPoint(config);
            }
            else
            {
                tempConInfo = holdConInfo;
            }

            if (interfaceList != null && interfaceList.Node != null)
            {
	            // Change code 3 is used for the partner end, while the local setter uses 1.
	            Service.Utilities.ChangeConnection(
                    service,
                    tempConInfo,
                    3,
                    interfaceList.Node, string.Empty);

	            // Reads the connection info again through the local point after the change, then
	            // binds the data object to that point so that later reads see the changed
	            // connection.
	            tempConInfo = Service.Utilities.ConnectionService.GetConnInfoForConnPoint(tempConInfo.LocalConnPoint);

                objectLocal.SetConfiguredConnPoint(tempConInfo.LocalConnPointCoreObject);

	            // Set TCP transport if no substructure was selected already
	            if (WizardUtilities.GetNodeType(interfaceList.Node) == 3)
	            {
		            if (tempConInfo != null && tempConInfo.RemoteConnPoint != null)
		            {
			            AttributeAccessCode accessCode = new AttributeAccessCode();
			            bool isS7TcpIp = tempConInfo.RemoteConnPoint.AttributeAccess.GetAnyAttribute("ConnS7TcpIp", accessCode, true);
			            if (!isS7TcpIp)
			            {
				            accessCode = tempConInfo.RemoteConnPoint.AttributeAccess.SetAnyAttribute("ConnS7TcpIp", true);
			            }

			            accessCode.Reset();
			            isS7TcpIp = tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute("ConnS7TcpIp", accessCode, true);
			            if (!isS7TcpIp)
			            {
				            tempConInfo.LocalConnPoint.AttributeAccess.SetAnyAttribute("ConnS7TcpIp", true);
			            }
		            }
	            }
            }

            // Dependent adapters are refreshed on every path that gets past the early returns,
            // including the case where the value was not an interface element.
            RefreshLocalInterfaceDependentAdapters();
        }

        /// <summary>
        /// Gets the ID on connection table for the local connection partner.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The ID on Connection Table for the local connection partner</returns>
        public override string GetConnectionIdLocal(IWizardPropertyAdapterBase adapter)
        {
            // Without a local data object, the adapter is validated with an empty string and the
            // cell stays blank.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                if (adapter != null)
                {
                    adapter.ValidateValue(string.Empty, null);
                }

                return string.Empty;
            }

            ushort param_Id;
            // The ID comes from two sources: the block parameter read by GetParam_ID, whose
            // outcome decides which source wins, and the data object's "id" item. Convert.ToInt32
            // turns a missing (null) item into 0.
            var outcome = Service.GetParam_ID(out param_Id);

            int regId = Convert.ToInt32(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("id"));

            string ret = string.Empty;
            switch (outcome)
            {
                // The stored ID is shown when the parameter is not numeric or its number is not
                // visible.
                case WizardGetParamIdResult.NotNumeric:
                    ret = regId.ToString(CultureInfo.InvariantCulture);
                    break;
                case WizardGetParamIdResult.NumberNotVisible:
                    ret = regId.ToString(CultureInfo.InvariantCulture);
                    break;
                // A valid parameter wins over the stored ID and is written back. For example,
                // stored 5 and parameter 7 result in "id" being set to 7 and "7" being returned.
                // If both are 7, nothing is written.
                case WizardGetParamIdResult.NumberValid:
                    if (regId != param_Id)
                    {
                        Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("id", param_Id);
                    }
                    ret = param_Id.ToString(CultureInfo.InvariantCulture);
                    break;
                // A defaulted parameter takes the stored ID. For example, stored 12 sets the
                // parameter to 12 and returns "12".
                case WizardGetParamIdResult.NumberDefault:
                    ret = regId.ToString(CultureInfo.InvariantCulture);
                    Service.SetParam_ID(regId);
                    break;
                // An out-of-range parameter is shown as it is, and the stored ID is left
                // unchanged, so the adapter validates the out-of-range number. Any outcome not
                // listed here yields an empty string.
                case WizardGetParamIdResult.NumberOutOfRange:
                    ret = param_Id.ToString(CultureInfo.InvariantCulture);
                    break;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(ret, null);
            }

            return ret;
        }

        /// <summary>
        /// Gets the ID on the connection table for the remote partner.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The ID on Connection Table for the remote partner</returns>
        public override string GetConnectionIdRemote(IWizardPropertyAdapterBase adapter)
        {
            // The remote ID is read only from the remote data object's "id" item. There is no
            // parameter reconciliation as in GetConnectionIdLocal.
            if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
            {
                if (adapter != null)
                {
                    adapter.ValidateValue(string.Empty, null);
                }

                return string.Empty;
            }

            ushort param_Id = 0;

            // A remote data object without DB data returns an empty string without calling
            // ValidateValue, so the adapter keeps its previous validation state.
            if (Service.EditorSupport.DataContainer.DataObjectRemote.DataManager.DbData == null)
            {
                // Dummy UDT don't show id
                return string.Empty;
            }

            var id = Service.EditorSupport.DataContainer.DataObjectRemote.GetValue("id");
            if (id != null)
            {
                // The unboxing cast needs the stored item to be a boxed ushort, otherwise an
                // InvalidCastException is thrown. A missing item leaves the ID at 0.
                param_Id = (ushort)id;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(param_Id.ToString(), null);
            }

            return param_Id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the local port
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The Port</returns>
        public override string GetLocalPort(IWizardPropertyAdapterBase adapter)
        {
            string ret = string.Empty;
            string result = string.Empty;
            // The port is read only while the local port adapter should be enabled. Otherwise the
            // cell validates and returns an empty string.
            if (Service.AdapterUtilities.ShouldLocalPortAdapterBeEnabled())
            {
                // A "localport" value containing a dot is treated as the hex-string form of the
                // port and converted to a decimal port number.
                object localport = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("localport");

                if (localport != null)
                {
                    result = localport.ToString();
                    if (result.Contains("."))
                    {
                        result = WizardStringUtilities.ConvertHexStringToPortNumber(result).ToString(
                            CultureInfo.InvariantCulture);
                    }
                }
                else if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                {
                    // A configured connection has no "localport" item. The port comes from the TCP
                    // local port attribute, and from the UDP one only when the TCP attribute is
                    // reported as not available.
                    IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

                    if (tempConInfo != null)
                    {
                        if (tempConInfo.LocalConnPoint == null)
                        {
                            // Returns without calling ValidateValue. result is still empty at this
                            // point.
                            return result;
                        }

                        AttributeAccessCode attributeAccess = new AttributeAccessCode();
                        // The 0L default makes a missing attribute read as 0, which the check
                        // below then shows as an empty cell.
                        uint localPort = (uint)tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute(
                                        "ConnTcpPortLocalVirtual", attributeAccess, 0L);

                        if (attributeAccess.Code == AttributeAccessCode.AccessCode.AttributeAccessNotAvailable)
                        {
                            attributeAccess.Reset();
                            localPort = (uint)tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute(
                                        "ConnUdpPortLocalVirtual", attributeAccess, 0L);
                        }

                        result = localPort.ToString(CultureInfo.InvariantCulture);
                    }
                }

                ret = result;
            }

            // Port 0 means "not set" and is shown as an empty cell. For example, an unconfigured
            // UDP port that reads 0 returns "".
            if (ret.Equals("0"))
            {
                ret = string.Empty;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(ret, null);
            }

            return ret;

        }


        /// <summary>
        /// Sets the local port
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <param name="propertyValue">The new value for the addtributes.</param>
        public override void SetLocalPort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            IWizardDataObject dbLocal = Service.EditorSupport.DataContainer.DataObjectLocal;

            // Only string input is processed. Other types are ignored without any feedback.
            var strValue = propertyValue as string;

            if (strValue == null)
            {
                return;
            }
            ushort intValue;
            // Parsing as ushort accepts 0 to 65535. For example, "2000" is stored as it is, while
            // "70000" or "abc" fails and stores "0" on a non-configured DB.
            bool isConvSuccessful = ushort.TryParse(strValue, out intValue);
           
            // A non-configured DB stores the port as the "localport" item. A configured DB changes
            // the connection's port attribute instead.
            if (!dbLocal.IsConfiguredConnectionDb)
            {
                if (isConvSuccessful)
                {
                    // The original string is stored, not the parsed number, so for example " 2000"
                    // is saved with its surrounding text.
                    dbLocal.SetValue("localport", propertyValue);

                    // For a global DB with a partner data object, the partner's address values are
                    // recomputed from the new local port. Its REM_PORT_NR is also set, except for
                    // TSEND_C and on CPUs without type-safe DBs.
                    if (dbLocal.IsGlobalDb && Service.EditorSupport.DataContainer.DataObjectRemote != null)
                    {
                        Service.EditorSupport.DataContainer.DataObjectRemote.DataManager.SetTaddrValues();

                        if (Service.EditorSupport.SupportClassComment != "TSEND_C" && WizardUtilities.CpuSupportsTypeSafeDBs(Service.EditorSupport.DataContainer.LocalTarget) )
                        {
                            //setting REM_PORT_NR for TSEND_C and for none typSafe FBs has no meaning
                            Service.EditorSupport.DataContainer.DataObjectRemote.DataManager.SetCurrentValue("REM_PORT_NR", string.Empty, -1, -1, propertyValue.ToString());
                        }

                    }
                }
                else
                {
                    dbLocal.SetValue("localport", "0");
                }
            }
            else
            {
                // The configured path does not check the parse result. The raw value goes to
                // ChangeConnection as a long, and the result of that conversion is left to it.
                if (dbLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                {
                    IConnInfo tempConInfo = dbLocal.GetConnInfo();

                    if (tempConInfo != null)
                    {
                        if (tempConInfo.LocalConnPoint == null)
                        {
                            return;
                        }

                        // A UDP connection point takes the UDP local port attribute. The partner
                        // DB found for this connection also gets it as its REM_PORT_NR, so both
                        // ends stay consistent.
                        if (tempConInfo.ConnNameVersion.Name == "UdpConnectionPoint")
                        {
                            Service.Utilities.ChangeConnection(
                                Service,
                                tempConInfo,
                                9,
                                propertyValue,
                                typeof(long),
                                "ConnUdpPortLocalVirtual");
                            var dbRemote = FindDbForConfiguredConnection(
                                Service.EditorSupport.DataContainer.RemoteTarget.Target,
                                tempConInfo);
                            if (dbRemote != null)
                            {
                                // Wraps the found partner DB in a new data object rather than
                                // using the container's remote data object, so the write reaches
                                // the DB that belongs to this connection.
                                WizardDataObject dataObjectRemote = (WizardDataObject)WizardDataObject.CreateDataObject(Service, dbRemote, DataLayerPartner.Remote, false);

                                dataObjectRemote.SetValue("REM_PORT_NR", strValue);
                            }
                        }
                        else
                        {
                            Service.Utilities.ChangeConnection(
                                Service,
                                tempConInfo,
                                9,
                                propertyValue,
                                typeof(long),
                                "ConnTcpPortLocalVirtual");
                        }
                    }
                }
            }

            // Runs after either storage path, so the partner data object reflects the new port. It
            // is skipped only by the early returns.
            Service.BlockService.UpdateRemoteDataObjectValues();
        }

        /// <summary>
        /// Gets the local tsap in ASCII.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The Tsap in ASCII</returns>
        public override string GetLocalTsapAsc(IWizardPropertyAdapterBase adapter)
        {
            string returnValue = string.Empty;

            if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
            {
                // Only ISO and ISOonTCP connections have TSAPs. For other types the cell validates
                // and returns an empty string. The cast unboxes the stored "connectiontype" item.
                var conType =
                    (WizardConnectionType)
                    Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
                if (conType == WizardConnectionType.ISO
                    || conType == WizardConnectionType.ISOonTCP)
                {
                    //Check for ISO/IsoOnTcpTSAP
                    string value = string.Empty;
                    // A DB with a "localtselector" item stores the TSAP as text. That text is
                    // shown in ASCII form unless it is empty or contains a control character, in
                    // which case the cell stays blank.
                    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("localtselector") != null)
                    {
                        value = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("localtselector").ToString();

                        if (!string.IsNullOrEmpty(value) && !WizardTsapUtilities.ContainsControlCharacter(value))
                        {
                            returnValue = WizardTsapUtilities.ConvertToAsciiString(value);
                        }
                    }
                    else
                    {
                        //TCON_Configured
                        AttributeAccessCode attributeAccess = new AttributeAccessCode();

                        // A configured connection keeps the TSAP as the ConnTsap binary attribute
                        // of the local connection point, which is converted to ASCII below.
                        if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                        {
                            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

                            if (tempConInfo != null)
                            {
                                if (tempConInfo.LocalConnPoint == null)
                                {
                                    // Returns the still-empty value without calling ValidateValue
                                    // when the connection has no local point.
                                    return value;
                                }

                                CoreBlob tmp = tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
                                "ConnTsap", attributeAccess, null);

                                // The UI of the TSAP adapter is updated from the raw blob even
                                // when the ASCII text is withheld because it contains control
                                // characters.
                                value = WizardTsapUtilities.ConvertBinaryToAsciiString(tmp);

                                if (value != null)
                                {
                                    if (!string.IsNullOrEmpty(value) && !WizardTsapUtilities.ContainsControlCharacter(value))
                                    {
                                        returnValue = value;
                                    }

                                    Service.AdapterUtilities.UpdateUiPropertiesTsapAdapterAsc(adapter, tmp);
                                }
                            }
                        }
                    }
                }
            }

            if (adapter != null)
            {
                adapter.ValidateValue(returnValue, null);
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the local tsap in ASCII.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <param name="propertyValue">The new value for the addtributes.</param>
        public override void SetLocalTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            // A non-string value becomes null. When the remote target is specific, null is treated
            // like an empty string and rejected below.
            var value = propertyValue as string;

            // if adapter is local runtime and remote target is unspecific
            //if no.connection is available TSAP would be empty and it's not allowed to set empty TSAP.
            if (string.IsNullOrEmpty(value) && Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific &&
                Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast &&
                Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast)
            {
                // An empty TSAP is refused for a specific remote target. The adapter refreshes
                // with the error reason so that the old value comes back. Unspecific, broadcast
                // and multicast targets may clear it.
                if (adapter != null)
                {
                    adapter.Refresh(PropertyChangedReason.ValueChangedDueToErrorInProperty);
                }
            }
            else if( value != null )
            {
                Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("localtselector");
                // The ASCII text is converted to TSAP ID form and stored through SetLocalTsapId,
                // so both DB kinds are handled in one place and the ID cell is refreshed from the
                // new value.
                var strValueHex = WizardTsapUtilities.ConvertToTsapId(value);

                IWizardPropertyAdapterBase adapterIdHex = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapId");
                SetLocalTsapId(adapterIdHex, strValueHex);
                Service.BlockService.UpdateRemoteDataObjectValues();
                Service.AdapterUtilities.UpdateUiPropertiesTsapAdapter(adapterIdHex);
            }

            // The ID adapter is refreshed on every path, including a rejected empty value, so that
            // the two TSAP cells stay aligned.
            var dictionaryPropertiesLocal = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapId");
            if (dictionaryPropertiesLocal != null)
            {
                dictionaryPropertiesLocal.Refresh(PropertyChangedReason.CalculatedValuesChangedExtern, true);
            }
        }

        /// <summary>
        /// Gets the local tsap ID.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter.</param>
        /// <returns>The tsapId</returns>
        public override object GetLocalTsapId(IWizardPropertyAdapterBase adapter)
        {
            string returnValue = string.Empty;
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
            {
                var conType =
                    (WizardConnectionType)
                    Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
                // Non-ISO connections return an empty ID. Configured DBs read the local point's
                // ConnTsap blob in ID form, and other DBs return the stored "localtselector" text
                // as it is.
                if (conType == WizardConnectionType.ISO
                    || conType == WizardConnectionType.ISOonTCP)
                {
                    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                    {
                        AttributeAccessCode attributeAccess = new AttributeAccessCode();

                        // Repeats the DB type test of the enclosing block. Inside it, a missing
                        // connection info leaves the ID empty.
                        if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                        {
                            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
                            if (tempConInfo != null)
                            {
                                if (tempConInfo.LocalConnPoint == null)
                                {
                                    // Returns without calling ValidateValue when the connection
                                    // has no local point.
                                    return string.Empty;
                                }

                                returnValue = WizardTsapUtilities.ConvertToTsapId(
                                    tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
                                        "ConnTsap",
                                        attributeAccess,
                                        null));
                            }
                        }
                    }
                    else
                    {
                        // A missing "localtselector" item yields an empty string instead of a null
                        // dereference.
                        returnValue = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("localtselector")?.ToString() ?? string.Empty;
                    }
                }
            }

            if (adapter != null)
            {
                adapter.ValidateValue(returnValue, null);
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the local tsap ID.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter.</param>
        /// <param name="propertyValue">The new value for the adapter.</param>
        public override void SetLocalTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            var strValue = propertyValue as string;

            if (strValue == null)
            {
                return;
            }

            // Normalizes the input first. For example, " 4d.0a " becomes "4D.0A" before it is
            // converted or stored.
            strValue = strValue.Trim();
            strValue = strValue.ToUpper(CultureInfo.InvariantCulture);

            if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
            {
                IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
                if (tempConInfo != null)
                {
                    if (tempConInfo.LocalConnPoint == null)
                    {
                        return;
                    }

                    byte valueLength = 0;
                    byte[] newTsap = null;
                    // For a configured connection, the ID text is turned into ASCII, then into an
                    // array of byte values. Those are copied into a new array, wrapped as a
                    // CoreBlob and written to ConnTsap with change code 9.
                    string[] tsapArray = strValue.Split('.');

                    if (tsapArray.Length != 0)
                    {
                        strValue = WizardTsapUtilities.ConvertToAsciiString(strValue);
                    }
                    int[] arr = WizardTsapUtilities.ConvertAsciiTsapToArray(strValue);

                    // An empty array creates no blob, so ChangeConnection is not called and the
                    // ConnTsap attribute keeps its previous value.
                    if (arr == null || arr.Length == 0)
                    {
                        // zero length fits to a zero length parameter value.
                    }
                    else
                    {
                        if (tsapArray.Length != 0)
                        {
                            // Convert.ToByte throws OverflowException when the array length or an
                            // element is above 255. Such input fails instead of being cut short.
                            valueLength = Convert.ToByte(arr.Length);
                        }
                        newTsap = new byte[valueLength];

                        for (int i = 0; i < valueLength; i++)
                        {
                            newTsap[i] = Convert.ToByte(arr[i]);
                        }
                    }

                    CoreBlob tsap = null;

                    if (newTsap != null)
                    {
                        tsap = new CoreBlob(newTsap);
                    }

                    if (tsap != null)
                    {
                        Service.Utilities.ChangeConnection(
                            Service,
                            tempConInfo,
                            9,
                            tsap,
                            typeof(CoreBlob),
                            "ConnTsap");
                    }
                }
            }
            else
            {
                // A non-configured DB stores the text as the local "localtselector". The same
                // value becomes the partner's "remotetselector", because this side's local TSAP is
                // the partner's remote TSAP.
                Service.EditorSupport.DataContainer.DataObjectLocal.SetValue(
                    "localtselector",
                    strValue);
                if (Service.EditorSupport.DataContainer.DataObjectRemote != null)
                {
                    Service.EditorSupport.DataContainer.DataObjectRemote.SetValue(
                        "remotetselector",
                        strValue);
                }
            }

            // Pushes the change to the partner data object, then refreshes the ASCII adapter so
            // that its cell shows the new ID in text form.
            Service.BlockService.UpdateRemoteDataObjectValues();

            var locAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapAsc");
            if (locAdapter != null)
            {
                locAdapter.Refresh(PropertyChangedReason.CalculatedValuesChangedExtern, true);
            }
        }

        /// <summary>
        /// Gets the UDT Db Name.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The object selected from interfaces.</returns>
        public override WizardListElementInterface GetRemoteInterface(IWizardPropertyAdapterBase adapter)
        {
            // The candidates come from the adapter's own type converter. A null adapter gives no
            // list, and so the result is null.
            var interfaces = adapter?.TypeConverter.GetStandardValues(null);

            // Returns null when there are no candidates or when the remote target is unspecific,
            // broadcast or multicast, because such targets have no partner interface.
            if (interfaces == null || interfaces.Count < 1 ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast
                || Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
                return null;
            }

            // Once RemoteInterface is set, it is returned without any further lookup until another
            // member replaces it.
            if (RemoteInterface != null)
            {
                return RemoteInterface;
            }

            bool isIe = false;
            string localDbType = WizardBlockUtilities.GetDbType(Service.LocalUdt);
            ICoreObject interfaceNode = null;

            // For a configured connection, the interface node is the connection's remote node.
            // Without one, interfaceNode stays null and the list fallback below applies.
            if (localDbType == "TCON_Configured")
            {
                IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

                if (tempConInfo != null && tempConInfo.RemoteNode != null)
                {
                    interfaceNode = tempConInfo.RemoteNode.CoreObject;
                }
            }
            else
            {
                // Other DBs derive the node from the remote address held in the local DB. isIe
                // reports a flag used when the list element is built.
                interfaceNode = Service.Utilities.GetRemoteInterfaceNodeFromLocalDbRemoteAddress(out isIe);
                if (interfaceNode == null)
                {
                    if (Service.EditorSupport.DataContainer.DataObjectRemote != null)
                    {
                        // As a second attempt, the partner DB's "InterfaceID" is used as a logical
                        // address in the remote target. A hit is returned without caching it in
                        // RemoteInterface.
                        uint destinationAddress = Service.EditorSupport.DataContainer.DataObjectRemote.GetValue<uint>("InterfaceID");
                        WizardListElementInterface tmpInterface = Service.Utilities.GetInterfaceListElementByLaddr((int)destinationAddress, Service.RemoteTarget.Target);

                        if (tmpInterface != null)
                        {
                            return tmpInterface;
                        }
                    }

                    // This result is also returned without caching, so each call repeats the
                    // lookup while there is no partner data object.
                    if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
                    {
                        // Only if DataObjectRemote is null, please consider the following comment:
                        // NOTE: NEVER try to reconstruct the interface considering the existing connection config !
                        // it would be better to do it via GetInterfaceListElementByLaddr(), but that would only allow PP interfaces...
                        // ...because in the GetInterfaceList call is NOT the laddr given !!!
                        return DetermineInterfaceFromWizardConfig(false);
                    }
                }
            }

            // Caches the element built from the node. When no element can be built, for example
            // because the node is null, the first candidate is used, and that may be null if it is
            // not an interface element.
            RemoteInterface = Service.Utilities.CreateInterfaceModuleListElement(
                                  interfaceNode,
                                  Service.Utilities.InterfaceStringBuilder,
                                  isIe) ?? interfaces[0] as WizardListElementInterface;

            return RemoteInterface;
        }

        /// <summary>
        /// Gets the local station list.
        /// </summary>
        /// <param name="context">The description context.</param>
        /// <returns>StandardValuesCollection</returns>
        public override StandardValuesCollection GetLocalInterfaceList(ITypeDescriptorContext context)
        {
            // Display interfaces of the project only
            return this.GetInterfaceList(Service.EditorSupport.DataContainer.LocalTarget, context,useLocalTarget:true);
        }

        /// <summary>
        /// Gets the remote station list.
        /// </summary>
        /// <param name="context">The class that is used to provide context information about a component's design. You can use this information to change the structure of the list.</param>
        /// <returns>StandardValuesCollection</returns>
        public override StandardValuesCollection GetRemoteInterfaceList(ITypeDescriptorContext context)
        {
            // Display interfaces of the remote station of the Wizard only
            return this.GetInterfaceList(this.Service.RemoteTarget.Target, context,useLocalTarget:false);
        }

        /// <summary>
        /// Gets the remote subnet.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The name of the remote subnet</returns>
        public override string GetRemoteSubnet(IWizardPropertyAdapterBase adapter)
        {
            ICoreObject subnet = Service.Navigation.GetSubnetFromCpu(Service.RemoteTarget.Target);
            ICoreObject remoteTarget = null;

            WizardListElementInterface remoteInterfaceTmp = null;
            // A cached remote interface decides the subnet through its node. A cached element
            // without a node, such as a CreationIgnored marker, leaves the subnet cell empty.
            if (this.RemoteInterface != null)
            {
                remoteInterfaceTmp = this.RemoteInterface;
                if (remoteInterfaceTmp.Node != null)
                {
                    remoteTarget = remoteInterfaceTmp.Node;
                    if (remoteTarget != null)
                    {
                        subnet = Service.Navigation.GetSubnetFromNode(remoteTarget);
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                // Without a cached interface, one is derived from the wizard configuration. No
                // element, or an element without a node, gives a null subnet and an empty result.
                remoteInterfaceTmp = this.DetermineInterfaceFromWizardConfig(false);
                if (remoteInterfaceTmp != null)
                {
                    if (remoteInterfaceTmp.Node != null)
                    {
                        remoteTarget = remoteInterfaceTmp.Node;
                    }
                }

                subnet = remoteTarget == null ? null : Service.Navigation.GetSubnetFromNode((ICoreObject)remoteTarget);
            }

            if (subnet == null)
            {
                return string.Empty;
            }

            // Shows the subnet's name. The method returns either that name or an empty string,
            // never null.
            return this.Service.Navigation.GetNameFromCoreObject(subnet);
        }

        /// <summary>
        /// Gets the remote subnet.
        /// </summary>
        /// <returns>The name of the remote subnet</returns>
        internal string GetRemoteAddressForConfiguredConnection()
        {
            string returnValue = string.Empty;
            IConnInfo tempConInfo = null;

            // Connection info is read only when the local data object has DB data. Otherwise the
            // else branch derives the address from the partner interface.
            if (Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData != null)
            {
                tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
            }

            if (tempConInfo != null)
            {
                AttributeAccessCode attributeAccess = new AttributeAccessCode();

                // Reads the partner address from the local point's ConnPartnerAddressVirtual
                // attribute. A missing local point or a null result gives an empty string.
                returnValue = tempConInfo.LocalConnPoint?.AttributeAccess.GetAnyAttribute(
                    "ConnPartnerAddressVirtual",
                    attributeAccess,
                    string.Empty) ?? string.Empty;

                // The literal "Not Valid" is treated as no address.
                if (returnValue == "Not Valid")
                {
                    returnValue = string.Empty;
                }

                // An empty address with a known remote node shows the localized "no protocol" text
                // in place of an address.
                if (returnValue != null && returnValue.Length == 0 && tempConInfo.RemoteNode != null)
                {
                    returnValue = new MultiLanguageString(
                        "PP_Interface_NoProtocol",
                        typeof(Resources.Communications)).ToString();
                }

                // When the remote node's IP suite is set by another path, that localized text wins
                // over any address read above.
                if (tempConInfo.RemoteNode != null && WizardAddressUtilitiesIp.IpSuiteViaOtherPath(tempConInfo.RemoteNode.CoreObject))
                {
                    return new MultiLanguageString(
                        "PP_Interface_DifferentWay",
                        typeof(Resources.Communications)).ToString();
                }

                // not all connection endpoints have remote connpoint
                if ((tempConInfo.RemoteConnPoint == null && (tempConInfo.ConnFlags & 32) == 32) ||
                   ((tempConInfo.ConnFlags & 64) == 64))
                {
                    // With bit 32 set and no remote point, or with bit 64 set, the attribute value
                    // is returned as it is, and the REM_IP_ADDR fallback below is skipped.
                    return returnValue;
                }

                // Only global DBs keep REM_IP_ADDR, so for other DBs the attribute value is the
                // final answer.
                if (!Service.EditorSupport.DataContainer.DataObjectLocal.IsGlobalDb)
                {
                    return returnValue;
                }

                // A real address is returned directly. Only an empty or all-zero address is
                // rebuilt from the DB.
                if (returnValue != "0.0.0.0" && !string.IsNullOrEmpty(returnValue))
                {
                    return returnValue;
                }

                returnValue = string.Empty;
                for (int i = 0; i < 4; i++)
                {
                    string tmp;
                    tmp = Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.GetCurrentValue("REM_IP_ADDR", i);
                    if (tmp.Length == 0)
                    {
                        tmp = "0";
                    }

                    returnValue += tmp;

                    if (i < 3)
                    {
                        returnValue += ".";
                    }
                }
            }
            else
            {
                // Without connection info, the address comes from the partner interface chosen in
                // the InterfaceListPartner adapter. An interface without a node returns the empty
                // string.
                IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner");

                WizardListElementInterface remoteInterface = GetRemoteInterface(adapter);

                if (remoteInterface?.Node == null)
                {
                    return returnValue;
                }

                // The format depends on the selected type: ISO shows the node's MAC address and
                // FDL shows the NodePBMpiAddress byte, which defaults to 0. Any other type shows
                // the node's IP address.
                WizardConnectionType currAdapterType = AdapterSelectedConnType;
                switch (currAdapterType)
                {
                    case WizardConnectionType.ISO:
                        return GetNodeMacAddress(remoteInterface.Node);
                    case WizardConnectionType.FDL:
                        return Service.EvvazaBasicsFacade.GetConfigObject(remoteInterface.Node)
                            .AttributeAccess.GetAnyAttribute("NodePBMpiAddress", new AttributeAccessCode(), (byte)0).ToString();
                    default:
                        if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(remoteInterface.Node))
                        {
                            return new MultiLanguageString(
                                "PP_Interface_DifferentWay",
                                typeof(Resources.Communications)).ToString();
                        }

                        var value = WizardAddressUtilitiesIp.GetNodeIpAddress(remoteInterface.Node);

                        // An IP value of 0 (uint.MinValue) means no address, so control falls
                        // through and the empty string is returned.
                        if (value != uint.MinValue)
                        {
                            return WizardAddressUtilitiesIp.ConvertToString(value);
                        }
                        break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the remote address.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The address</returns>
        public override string GetRemoteAddress(IWizardPropertyAdapterBase adapter)
        {
            // Works out both the text of the address cell and whether the cell can be edited. The
            // configured-connection mode and the remote target type decide which source is used,
            // and a UDP local DB adds a step that rebuilds the address from REM_IP_ADDR.
            WizardControllerTargetType targetType = Service.RemoteTarget.TargetType;

            // Without the mode adapter the mode stays Unknown, so the target-type switch below is
            // used.
            WizardListElementConfigurationMode mode = new WizardListElementConfigurationMode(
                WizardConfigurationModeType.Unknown);

            IWizardPropertyAdapterBase adapterModeSetting = Service.GetDictionaryPropertyAdapter("TechFunc.ConfigurationMode");
            if (adapterModeSetting != null)
            {
                mode = GetConfigurationMode(adapterModeSetting);
            }

            bool isUdp = false;
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
            {
                // UDP is detected from the local data object. Without one, isUdp stays false.
                isUdp = WizardBlockService.GetConnectionTypeFromDataObject(
                    Service.EditorSupport.DataContainer.DataObjectLocal) == WizardConnectionType.UDP;
            }

            var isTRcvSupport = Service.EditorSupport is TRCV_C_Support;

            if (mode != null && mode.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                // In configured-connection mode, the connection's own address overrides the target
                // setting. The one exception is TRCV_C receiving UDP from an unspecific target,
                // which gets an empty read-only cell.
                if (!isTRcvSupport || !isUdp || targetType != WizardControllerTargetType.Unspecific)
                {
                    // Use configured connection overwrites the target setting in adapter cell.
                   return this.GetRemoteAddressForConfiguredConnection();
                }
                if (adapter != null)
                {
                    adapter.Enable = true;
                    adapter.ReadOnlyInternal = true;
                    adapter.ValidateValue(string.Empty);
                }

                return string.Empty;
            }

            string remoteAddress;
            bool isReadonly;

            switch (targetType)
            {
                case WizardControllerTargetType.Unspecific:
                    // The address source depends on the target type: the UDT DB for unspecific
                    // targets, DB then derived broadcast then a fixed default for broadcast, DB or
                    // fixed default for multicast, and the target itself for specific targets.
                    remoteAddress = GetRemoteAddressFromUdtDb(null);
                    break;
                case WizardControllerTargetType.Broadcast:
                    remoteAddress = GetRemoteAddressFromUdtDb(null);
                    // An empty DB value is replaced by the broadcast address derived from the
                    // local interface's configuration. If that is also empty, the fixed default
                    // below is used.
                    if (string.IsNullOrEmpty(remoteAddress))
                    {
                        // try to get ip address from local interface
                        var configObj = this.LocalInterface?.Node != null ? Service.EvvazaBasicsFacade.GetConfigObject(LocalInterface.Node) : null;
                        remoteAddress = Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(configObj);
                        if (string.IsNullOrEmpty(remoteAddress))
                        {
                            remoteAddress = "192.168.0.255";
                        }
                    }
                    break;
                case WizardControllerTargetType.Multicast:
                    // TRCV_C with a local data object shows the object's "remoteaddress" item.
                    // Everyone else uses the DB value, with a fixed default when it is empty or
                    // all zero.
                    if (isTRcvSupport && Service.EditorSupport.DataContainer.DataObjectLocal != null)
                    {
                        remoteAddress = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue<string>("remoteaddress");
                    }
                    else
                    {
                        remoteAddress = GetRemoteAddressFromUdtDb(null);
                        if (string.IsNullOrEmpty(remoteAddress) || remoteAddress == "0.0.0.0")
                        {
                            remoteAddress = "224.0.1.0";
                        }
                    }
                    break;
                case WizardControllerTargetType.Specific:
                    remoteAddress = GetRemoteAddressFromTarget();
                    break;
           
                default:
                    remoteAddress = string.Empty;
                    break;
            }
           

            // For UDP with an unspecific or broadcast target, a non-TRCV_C local DB shows the
            // address rebuilt from REM_IP_ADDR. The address found above is kept only when the
            // rebuilt one is all zero.
            if (isUdp && (targetType == WizardControllerTargetType.Unspecific ||
                    targetType == WizardControllerTargetType.Broadcast))
            {
                if (Service.EditorSupport.DataContainer.DataObjectLocal != null && !isTRcvSupport)
                {
                    string remoteAddressLocalDbAttribute = remoteAddress;
                    remoteAddress = string.Empty;
                    for (int i = 0; i < 4; i++)
                    {
                        string tmp;
                        tmp = Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.GetCurrentValue("REM_IP_ADDR", i);
                        if (tmp.Length == 0)
                        {
                            tmp = "0";
                        }

                        remoteAddress += tmp;

                        if (i < 3)
                        {
                            remoteAddress += ".";
                        }
                    }

                    if ((remoteAddress == "0.0.0.0") &&
                        !string.IsNullOrEmpty(remoteAddressLocalDbAttribute))
                    {
                        remoteAddress = remoteAddressLocalDbAttribute;
                    }

                    // A broadcast address is shown read-only, while an unspecific UDP partner
                    // address can be edited.
                    isReadonly = targetType == WizardControllerTargetType.Broadcast;
                }
                else
                {
                    // TRCV_C, or a missing local data object, gives an empty read-only cell for
                    // these UDP targets.
                    remoteAddress = string.Empty;
                    isReadonly = true;
                }
            }
            else if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific ||
                Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
                // Unspecific and multicast addresses outside UDP can be edited only once a local
                // UDT DB exists to receive them.
                if (Service.LocalUdtDBExists())
                {
                    isReadonly = false;
                }
                else
                {
                    isReadonly = true;
                }
            }
            else
            {
                // Specific targets and any other type show the address read-only.
                isReadonly = true;
            }

            if (adapter != null)
            {
                // The adapter is always enabled here. Read-only status and validation follow the
                // values computed above.
                adapter.Enable = true;
                adapter.ReadOnlyInternal = isReadonly;
	            adapter.ValidateValue(remoteAddress);
            }

            return remoteAddress;
        }

        /// <summary>
        /// Sets the remote storage.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <param name="propertyValue">The new value for the adapter.</param>
	    public override void SetRemoteStorage(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
			// Accepts either a list element or a typed name for the partner's storage DB. Every
			// path, including early returns and exceptions, ends in the finally block that updates
			// the local data object's links.
			if (propertyValue == null)
			    return;

		    try
		    {
			    // The current remote UDT is marked for automatic deletion before the new storage
			    // is applied.
			    if (propertyValue is WizardListElementStorage list)
			    {
                    if (Service.RemoteUdt != null)
                    {
                       WizardUtilities.SetAutoDeleteDb(Service.RemoteUdt, true);
                    }
                 
                    // The "new" entry creates a default remote DB and clears RemoteTobObject, so
                    // the next read builds it again from the new DB.
                    if (list.IsNew)
                    {
                        this.RemoteTobObject = null;
                        Service.BlockService.CreateRemoteUdtDb();

                        Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();

                        return;
                    }

                    if (object.Equals(Service.RemoteUdt, list.CoreObject))
                    {
                        // no need to change the storage.
                        return;
                    }

                    this.RemoteTobObject = null;

                    // Switches to the chosen existing DB, then reloads the remote interface that
                    // belongs to it before the dependent adapters are refreshed.
                    Service.BlockService.ChangeRemoteUdtDb(list);

                    this.LoadRemoteInterface();
                    Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                    return;
			    }
            // Typed input is a DB name. An empty name, or one longer than 128 characters, is
            // ignored, and in that case only the finally block runs.
            var str = propertyValue as string;

			    if (string.IsNullOrEmpty(str) || str.Length > 128)
				    return;
            var localizedString =
                       new MultiLanguageString(
                           "STORAGE_NEW_DB",
                           typeof(Resources.Communications)).ToString();

            // A case-insensitive match with the localized "new DB" entry creates a DB with the
            // default name, as choosing that entry from the list does.
            if (string.Compare(str, localizedString, true, CultureInfo.InvariantCulture) == 0)
            {
	            Service.BlockService.CreateRemoteUdtDb();
                Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();

                return;
            }

            // check does it exist already ?
            string udtDbName = WizardBlockUtilities.GetUdtDbName(Service.RemoteUdt);

            // Typing the current DB's name changes nothing.
            if (String.Compare(str, udtDbName, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return;
            }

            var target = Service.RemoteTarget.Target;
            // Looks for an existing block with the typed absolute name, then for a UDT of that
            // name. A hit is switched to, and the dependent adapters are refreshed only when the
            // switch returns a DB.
            var existedObject = (ICoreObject)Service.BlockService.TryToGetBlockByAbsoluteName(target, str) ??
                                Service.BlockService.TryToGetUdt(target, str);

            if (existedObject != null)
            {
                WizardListElementStorage element = new WizardListElementStorage(existedObject);
                var tempRemoteUdt = Service.BlockService.ChangeRemoteUdtDb(element);

                if (tempRemoteUdt != null)
                {
                    Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                }
            }
            else
            {

                // Avoid multiple calls of create db through different data access
                if (this.CurrentCreateUdtName == str)
                {
                    return;
                }

                // Records the name being created so that a second request for the same name,
                // arriving through another data path while this one runs, returns at the check
                // above.
                this.CurrentCreateUdtName = str;

                // A global local DB needs a global partner DB. It is created on the remote target,
                // and the selected connection type is written into the new partner DB.
                if (Service.EditorSupport.DataContainer.DataObjectLocal.IsGlobalDb)
                {
                    // TSEND_C and TRCV_C needs a global
                    CreateGlobalDB(Service.RemoteTarget.Target, str, false);

                    // Write remote connection type to new DB

                    if (Service.EditorSupport.DataContainer.DataObjectRemote != null)
                    {
                        Service.EditorSupport.DataContainer.DataObjectRemote.SetValue(
                            "connectiontype",
                            this.AdapterSelectedConnType);
                    }
                }
                else
                {
                    // Create a new udtDb
                    var tmpRemoteUdt = Service.BlockService.CreateRemoteUdtDb(str);

                    if (tmpRemoteUdt == null)
                    {
                        return;
                    }

                    // Save data from new created udt, cause InitRemoteDataObject resets all layers
                    if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
                    {
                        // With no partner data object yet, one is created from the new UDT first,
                        // so the "id" read below has an object to read from.
                        Service.InitRemoteDataObject(tmpRemoteUdt);
                        Service.BlockService.SetDataObjectInitialValues(
                            Service.EditorSupport.DataContainer.DataObjectRemote);
                    }

                    // Carries the partner ID over to the new UDT, because reinitializing resets
                    // all values. For example, ID 4 is read, the object is rebuilt, and 4 is
                    // written back. An ID of 0 keeps the initial default.
                    ushort id = Service.EditorSupport.DataContainer.DataObjectRemote.GetValue<ushort>("id");

                    Service.InitRemoteDataObject(tmpRemoteUdt);
                    Service.BlockService.SetDataObjectInitialValues(Service.EditorSupport.DataContainer.DataObjectRemote);
                    if (id > 0)
                    {
                        Service.EditorSupport.DataContainer.DataObjectRemote.SetValue("id", id);
                    }

                    Service.BlockService.UpdateRemoteDataObjectValues();
                }

                // Clears the cached object and the pending name only after creation and refresh,
                // so the guard stays in force while they run.
                this.RemoteTobObject = null;
                Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();

                this.CurrentCreateUdtName = string.Empty;
            }
            }
		    finally
		    {
			    // Runs on every exit from the try block, so the local data object always relinks
			    // to whichever partner data object and remote target are current.
			    var dataContainer = Service.EditorSupport.DataContainer;
			    dataContainer.DataObjectLocal?.UpdateLinks(dataContainer.DataObjectRemote , dataContainer.RemoteTarget);
		    }
		}

        /// <summary>
        /// Gets the remote port.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The port</returns>
        public override string GetRemotePort(IWizardPropertyAdapterBase adapter)
        {
            string ret = string.Empty;

            var dataContainer = Service.EditorSupport.DataContainer;
            // Reads the remote port only while the remote port adapter should be enabled.
            // Otherwise the cell is empty, although the UI update below still runs.
            if (Service.AdapterUtilities.ShouldRemotePortAdapterBeEnabled())
            {
                // A "remoteport" item that looks like a dotted hex string is converted to a
                // decimal port number.
                object portNum =dataContainer.DataObjectLocal.GetValue("remoteport");

                string port = string.Empty;
                if (portNum != null)
                {
                    port = portNum.ToString();
                    if (WizardStringUtilities.IsStringHexString(port) && port.Contains("."))
                    {
                        port = WizardStringUtilities.ConvertHexStringToPortNumber(port).ToString(CultureInfo.InvariantCulture);
                    }

                    // Port "0" falls back to the DB's REM_PORT_NR, except for TRCV_C and on CPUs
                    // without type-safe DBs. An empty value or "B#16#00" becomes "0", which is
                    // shown as an empty cell.
                    if (port == "0")
                    {
                        if (Service.EditorSupport.SupportClassComment != "TRCV_C" && WizardUtilities.CpuSupportsTypeSafeDBs(Service.EditorSupport.DataContainer.LocalTarget))
                        {
                            port = dataContainer.DataObjectLocal.DataManager.GetCurrentValue("REM_PORT_NR");
                        }

                        if (string.IsNullOrEmpty(port) || port == "B#16#00")
                        {
                            port = "0";
                        }
                    }
                }
                else if (dataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
                {
                    // A configured connection reads the port from its connection point. A missing
                    // info or local point leaves the port empty.
                    IConnInfo tempConInfo = dataContainer.DataObjectLocal.GetConnInfo();

                    if (tempConInfo?.LocalConnPoint != null)
                    {
                        // The attribute is used when a remote point exists, the DB is not global,
                        // or flag bit 32 or 64 is set. Otherwise a global DB's REM_PORT_NR holds
                        // the port.
                        if (tempConInfo.RemoteConnPoint != null || !dataContainer.DataObjectLocal.IsGlobalDb
                                || (tempConInfo.ConnFlags & 32) == 32 || (tempConInfo.ConnFlags & 64) == 64)
                        {
                            AttributeAccessCode attributeAccess = new AttributeAccessCode();
                            // The TCP remote port attribute is read first, and the UDP one only
                            // when TCP is reported as not available. Both default to 0.
                            uint remotePort = (uint)tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute(
                                "ConnTcpPortRemoteVirtual", attributeAccess, 0L);

                            if (attributeAccess.Code == AttributeAccessCode.AccessCode.AttributeAccessNotAvailable)
                            {
                                attributeAccess.Reset();
                                remotePort = (uint)tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute(
                                    "ConnUdpPortRemoteVirtual", attributeAccess, 0L);
                            }

                            port = remotePort.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            port = dataContainer.DataObjectLocal.DataManager.GetCurrentValue("REM_PORT_NR");
                        }
                    }
                }

                ret = port;
            }

            // A null or "0" port is shown as an empty cell.
            if (ret == null || ret.Equals("0"))
            {
                ret = string.Empty;
            }

            // The UI properties of the adapter are updated before validation on every call,
            // enabled or not.
            Service.AdapterUtilities.UpdateUiPropertiesRemotePortAdapter();

            if (adapter != null)
            {
                adapter.ValidateValue(ret, null);
            }

            return ret;
        }

        /// <summary>
        /// Sets the local port.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <param name="propertyValue">The new value for the adapter.</param>
        public override void SetRemotePort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            IWizardDataContainer wizardDataContainer = Service.EditorSupport.DataContainer;
            if (wizardDataContainer.DataObjectLocal == null)
            {
                return;
            }

            IWizardDataObject dataObjectLocal = wizardDataContainer.DataObjectLocal;
            IWizardDataObject dataObjectRemote = wizardDataContainer.DataObjectRemote;

            // Nothing is stored while the remote port adapter should be disabled.
            if (!Service.AdapterUtilities.ShouldRemotePortAdapterBeEnabled())
            {
                return;
            }

            // A global DB keeps the port in REM_PORT_NR and sets "remoteport" to "0".
            // GetRemotePort reads "0" and falls back to REM_PORT_NR, so the value still shows. A
            // non-global DB stores it in "remoteport".
            if (dataObjectLocal.DataManager.DbData.GetItem("remoteport") != null)
            {
                if (dataObjectLocal.IsGlobalDb)
                {
                    if (adapter != null)
                    {
                        adapter.Value = propertyValue;
                    }

                    dataObjectLocal.SetValue("REM_PORT_NR", propertyValue);
                    dataObjectLocal.SetValue("remoteport", "0");
                }
                else
                {
                    dataObjectLocal.SetValue("remoteport", propertyValue);
                }

                // The partner DB's "localport" item mirrors this remote port when that item
                // exists.
                if (dataObjectRemote != null)
                {
                    if (dataObjectRemote.DataManager.DbData.GetItem("localport") != null)
                    {
                        dataObjectRemote.SetValue("localport", propertyValue);
                    }
                }
            }
            
            // A configured connection also changes its port attribute. This is independent of the
            // "remoteport" branch above, so both can run.
            if (dataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
            {
                IConnInfo tempConInfo = dataObjectLocal.GetConnInfo();

                if (tempConInfo != null)
                {
                    if (tempConInfo.LocalConnPoint == null)
                    {
                        return;
                    }

                    if (adapter != null)
                    {
                        adapter.Value = propertyValue;
                    }

                    if (Service.RemoteTarget != null)
                    {
                        // The attribute is changed unless this is TRCV_C receiving UDP from an
                        // unspecific target. The name of the UDP or TCP remote port attribute is
                        // chosen from the connection point's type name.
                        if (Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific ||
                            !(Service.EditorSupport is TRCV_C_Support) ||
                            tempConInfo.ConnNameVersion.Name != "UdpConnectionPoint")
                        {
                            Service.Utilities.ChangeConnection(
                                Service,
                                tempConInfo,
                                9,
                                propertyValue,
                                typeof(long),
                                tempConInfo.ConnNameVersion.Name == "UdpConnectionPoint" ? "ConnUdpPortRemoteVirtual" : "ConnTcpPortRemoteVirtual");
                        }
                    }

                    // Global DBs outside TRCV_C also keep the port in REM_PORT_NR, so
                    // GetRemotePort's fallback finds it.
                    if (dataObjectLocal.IsGlobalDb && !(Service.EditorSupport is TRCV_C_Support))
                    {
                        dataObjectLocal.SetValue("REM_PORT_NR", propertyValue);
                    }
                }
            }

            // Refreshes the remote port adapter's UI after any of the paths above. It is skipped
            // only by the early returns.
            Service.AdapterUtilities.UpdateUiPropertiesRemotePortAdapter(adapter);
        }

        /// <summary>
        /// Gets the remote tsap in ASCII.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The Tsap in ASCII</returns>
	    public override object GetRemoteTsapAsc(IWizardPropertyAdapterBase adapter)
	    {
		    string returnValue = string.Empty;
            AttributeAccessCode attributeAccess;

		    // Without a local data object the result is an empty string, returned without
		    // validation.
		    if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
			    return returnValue;

		    var conType = (WizardConnectionType) Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

		    if (conType == WizardConnectionType.ISOonTCP ||
			    conType == WizardConnectionType.ISO)
		    {
			    string value = string.Empty;

			    // A DB with a "remotetselector" item shows that text in ASCII form, unless it is
			    // empty or contains a control character.
			    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("remotetselector") != null)
			    {
				    value = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("remotetselector").ToString();

				    if (!string.IsNullOrEmpty(value) &&
					    !WizardTsapUtilities.ContainsControlCharacter(value))
				    {
					    returnValue = WizardTsapUtilities.ConvertToAsciiString(value);
				    }
			    }
			    else
			    {
				    //TCON_Configured
				    attributeAccess = new AttributeAccessCode();

				    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
				    {
					    IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

					    if (tempConInfo != null)
					    {
						    if (tempConInfo.LocalConnPoint == null)
						    {
							    return value;
						    }

						    // The remote TSAP is searched in three steps: the local point's
						    // ConnTsapRemoteVirtual, then ConnTsapRemote only when the first is
						    // reported as not available, then the remote point's ConnTsap if one
						    // exists. Any other failure code skips the second step.
						    var tmp = tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
							    "ConnTsapRemoteVirtual",
							    attributeAccess,
							    null);

						    if (tmp == null && attributeAccess.Code == AttributeAccessCode.AccessCode.AttributeAccessNotAvailable)
						    {
							    attributeAccess.Reset();
							    tmp = tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
								    "ConnTsapRemote",
								    attributeAccess,
								    null);
						    }

						    if (tmp == null && tempConInfo.RemoteConnPoint != null)
						    {
							    attributeAccess.Reset();
							    tmp = tempConInfo.RemoteConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
								    "ConnTsap",
								    attributeAccess,
								    null);
						    }

						    value = WizardTsapUtilities.ConvertBinaryToAsciiString(tmp);

						    if (value != null)
						    {
							    if (!string.IsNullOrEmpty(value) && !WizardTsapUtilities.ContainsControlCharacter(value))
							    {
								    returnValue = value;
							    }

							    // The UI of the TSAP adapter is updated from the blob found, even
							    // when the ASCII text is withheld.
							    Service.AdapterUtilities.UpdateUiPropertiesTsapAdapterAsc(adapter, tmp);
						    }
					    }
				    }
			    }
		    }

		    if (adapter != null)
		    {
			    adapter.ValidateValue(returnValue, null);
		    }

		    return returnValue;
	    }

	    /// <summary>
	    /// Sets the remote tsap in ASCII.
	    /// </summary>
	    /// <param name="adapter">The adapter DemandPropertyAdapter</param>
	    /// <param name="propertyValue">The new value for the adapter.</param>
	    public override void SetRemoteTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
	    {
		    if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
		    {
			    return;
		    }

		    var value = propertyValue as string;

		    // Unlike the local ASCII setter, a non-string value returns here without refreshing
		    // the ID adapter.
		    if (value == null)
		    {
			    return;
		    }

		    // if no connection is available changing remote TSAP would fail and values would jump back to previous value
		    if ((value.Length == 0) &&
			    Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific  &&
			    Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast  &&
			    Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast)
		    {
			    // An empty remote TSAP is refused for a specific target, and the adapter refreshes
			    // with the error reason.
			    if (adapter != null)
			    {
				    adapter.Refresh(PropertyChangedReason.ValueChangedDueToErrorInProperty);
			    }
		    }
		    else if( value != null )
		    {
			    // Converts the ASCII text to ID form and stores it through SetRemoteTsapId, which
			    // handles both DB kinds and refreshes the ASCII adapter.
			    string strValue = WizardTsapUtilities.ConvertToTsapId(value);

                IWizardPropertyAdapterBase adapterId = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapId");
                this.SetRemoteTsapId(adapterId, strValue);
                Service.BlockService.UpdateRemoteDataObjectValues();
                Service.AdapterUtilities.UpdateUiPropertiesTsapAdapter(adapterId);
            }

		    // The remote ID adapter is refreshed after both accepted and refused input.
		    var remoteTsapId = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapId");
		    if (remoteTsapId != null)
		    {
			    remoteTsapId.Refresh(PropertyChangedReason.CalculatedValuesChangedExtern, true);
		    }
	    }

        /// <summary>
        /// Gets the connection table status.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The status</returns>
        public override object GetConnTableStatus(IWizardPropertyAdapterBase adapter)
        {
	        // The connection table status is never shown. The adapter is hidden and the value is
	        // always true.
	        if (adapter != null)
		        adapter.Browsable = false;

	        return true;
        }


        /// <summary>
        /// Gets the remote tsap id.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter</param>
        /// <returns>The tsap Id.</returns>
	    public override object GetRemoteTsapId(IWizardPropertyAdapterBase adapter)
	    {
		    string returnValue = string.Empty;

		    if (Service.EditorSupport.DataContainer.DataObjectLocal != null)
		    {
			    var conType = (WizardConnectionType) Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
			    if (conType == WizardConnectionType.ISOonTCP ||
				    conType == WizardConnectionType.ISO)
			    {
				    string value = string.Empty;
				    // Returns the stored "remotetselector" text without the control-character
				    // filter the ASCII getter applies.
				    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("remotetselector") != null)
				    {
					    value = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("remotetselector").ToString();

					    returnValue = value;
				    }
				    else
				    {
					    //TCON_Configured
					    AttributeAccessCode attributeAccess = new AttributeAccessCode();

					    if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
					    {
						    IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();
						    if (tempConInfo != null)
						    {
							    if (tempConInfo.LocalConnPoint == null)
							    {
								    // Returns the empty value without validation when the
								    // connection has no local point.
								    return value;
							    }

							    // The ID is read only from ConnTsapRemoteVirtual, so a TSAP that
							    // GetRemoteTsapAsc finds through its later fallbacks does not show
							    // here.
							    returnValue = WizardTsapUtilities.ConvertToTsapId(
								    tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute<CoreBlob>(
									    "ConnTsapRemoteVirtual",
									    attributeAccess,
									    null));
						    }
					    }
				    }
			    }
		    }

		    if (adapter != null)
		    {
			    adapter.ValidateValue(returnValue, null);
		    }

            return returnValue;
        }

        /// <summary>
        /// Sets the remote tsap ID.
        /// </summary>
        /// <param name="adapter">The adapter DemandPropertyAdapter.</param>
        /// <param name="propertyValue">The new value for the adapter.</param>
        public override void SetRemoteTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            var strValue = propertyValue as string;

            if (strValue == null)
            {
                return;
            }

            // The same normalization as in the local ID setter: whitespace is trimmed and letters
            // are upper-cased with the invariant culture.
            strValue = strValue.Trim();
            strValue = strValue.ToUpper(CultureInfo.InvariantCulture);

            if (Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
            {
                IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

                if (tempConInfo != null)
                {
                    if (tempConInfo.LocalConnPoint == null)
                    {
                        return;
                    }

                    byte valueLength = 0;
                    byte[] newTsap = null;
                    // The text is turned into ASCII, then into byte values, in the same way as
                    // SetLocalTsapId, but the result is written to ConnTsapRemoteVirtual with
                    // change code 9.
                    string[] tsapArray = strValue.Split('.');

                    if (tsapArray.Length != 0)
                    {
                        strValue = WizardTsapUtilities.ConvertToAsciiString(strValue);
                    }

                    int[] arr = WizardTsapUtilities.ConvertAsciiTsapToArray(strValue);

                    // An empty array creates no blob, so the remote TSAP attribute keeps its
                    // previous value.
                    if (arr == null || arr.Length == 0)
                    {
                        // Length = 0, tsapRemote param value should be set to the	null value
                    }
                    else
                    {
                        if (tsapArray.Length != 0)
                        {
                            // Convert.ToByte throws OverflowException for a length or value above
                            // 255.
                            valueLength = Convert.ToByte(arr.Length);
                        }
                        newTsap = new byte[valueLength];

                        for (int i = 0; i < valueLength; i++)
                        {
                            newTsap[i] = Convert.ToByte(arr[i]);
                        }
                    }

                    CoreBlob tsap = null;

                    if (newTsap != null)
                    {
                        tsap = new CoreBlob(newTsap);
                    }

                    if (tsap != null)
                    {
                        Service.Utilities.ChangeConnection(
                            Service,
                            tempConInfo,
                            9,
                            tsap,
                            typeof(CoreBlob),
                            "ConnTsapRemoteVirtual");
                    }
                }
            }
            else
            {
                // Mirrors the local setter: the value becomes this side's "remotetselector" and
                // the partner's "localtselector".
                Service.EditorSupport.DataContainer.DataObjectLocal.SetValue(
                    "remotetselector",
                    strValue);
                if (Service.EditorSupport.DataContainer.DataObjectRemote != null)
                {
                    Service.EditorSupport.DataContainer.DataObjectRemote.SetValue(
                        "localtselector",
                        strValue);
                }
            }

            // Pushes the values to the partner data object, then refreshes the remote ASCII
            // adapter so that it shows the new ID as text.
            Service.BlockService.UpdateRemoteDataObjectValues();

            var remAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapAsc");
            if (remAdapter != null)
            {
                remAdapter.Refresh(PropertyChangedReason.CalculatedValuesChangedExtern, true);
            }
        }

        /// <summary>
        /// Gets the local LSAP value.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <returns>The new value the local LSAP.</returns>
        public override object GetLocalLSAP(IWizardPropertyAdapterBase adapter)
        {
            // LSAPs exist only for TCON_Configured DBs. Anything else, including a missing data
            // object, reads as a boxed 0.
            if (!(Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData is TCON_Configured))
            {
                return 0;
            }

            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

            if (tempConInfo == null || tempConInfo.LocalConnPoint == null)
            {
                return 0;
            }

            AttributeAccessCode attributeAccess = new AttributeAccessCode();

            // Reads ConnLocalLsap, which returns 0 when the attribute is unreadable.
            return tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute("ConnLocalLsap", attributeAccess, 0);
        }

        /// <summary>
        /// Sets the local lsap value.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="propertyValue">The property value.</param>
        public override void SetLocalLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (!(Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData is TCON_Configured))
            {
                return;
            }

            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

            if (tempConInfo == null || tempConInfo.LocalConnPoint == null)
            {
                return;
            }

            // Writes the local LSAP as an int through change code 9, under the name in
            // connLocalLsapVirtual.
            Service.Utilities.ChangeConnection(
                Service,
                tempConInfo,
                9,
                propertyValue,
                typeof(int),
                connLocalLsapVirtual);
        }

        /// <summary>
        /// Gets the Remote LSAP value.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <returns>The remote LSAP value.</returns>
        public override object GetRemoteLSAP(IWizardPropertyAdapterBase adapter)
        {
            if (!(Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData is TCON_Configured))
            {
                return 0;
            }

            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

            if (tempConInfo == null || tempConInfo.LocalConnPoint == null)
            {
                return 0;
            }

            AttributeAccessCode attributeAccess = new AttributeAccessCode();

            // The partner's own local LSAP is preferred when a remote point exists. Otherwise the
            // local point's ConnRemoteLsap gives the value, and each read defaults to 0.
            return tempConInfo.RemoteConnPoint != null
                ? tempConInfo.RemoteConnPoint.AttributeAccess.GetAnyAttribute(
                    "ConnLocalLsap",
                    attributeAccess,
                    0)
                : tempConInfo.LocalConnPoint.AttributeAccess.GetAnyAttribute(
                    "ConnRemoteLsap",
                    attributeAccess,
                    0);
        }

        /// <summary>
        /// Sets the Remote LSAP value.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="propertyValue">The property value.</param>
        public override void SetRemoteLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (!(Service.EditorSupport.DataContainer.DataObjectLocal?.DataManager.DbData is TCON_Configured))
            {
                return;
            }

            IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

            if (tempConInfo == null || tempConInfo.LocalConnPoint == null)
            {
                return;
            }

            // With a remote point, the LSAP is written as ConnLocalLsap of that point's
            // connection, which matches what GetRemoteLSAP reads. Without a remote point it goes
            // to the local connection's ConnRemoteLsap.
            if (tempConInfo.RemoteConnPoint != null)
            {
                tempConInfo = this.Service.Utilities.ConnectionService.GetConnInfoForConnPoint(tempConInfo.RemoteConnPoint);

                if (tempConInfo != null)
                {
                    Service.Utilities.ChangeConnection(
                        Service,
                        tempConInfo,
                        9,
                        propertyValue,
                        typeof(int),
                        "ConnLocalLsap");
                }
                else
                {
                    // If the remote point's connection info cannot be found, ConnRemoteLsap is
                    // written with a null connection info, and what that does is left to
                    // ChangeConnection.
                    Service.Utilities.ChangeConnection(
                        Service,
                        null,
                        9,
                        propertyValue,
                        typeof(int),
                        "ConnRemoteLsap");
                }
            }
            else
            {
                Service.Utilities.ChangeConnection(
                             Service,
                             tempConInfo,
                             9,
                             propertyValue,
                             typeof(int),
                             "ConnRemoteLsap");
            }
        }
        /// <summary>
        /// Gets the available protocol types.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>the list of available protocol types.</returns>
        public override StandardValuesCollection GetProtocolTypeList(ITypeDescriptorContext context)
        {
            // Copies the base list. The casts require each entry to be a
            // WizardListElementProtocol, otherwise ToList throws InvalidCastException.
            var elements = base.GetProtocolTypeList(context).Cast<object>().Cast<WizardListElementProtocol>().ToList();
            var localTarget = Service.EditorSupport.DataContainer.LocalTarget;
            
            // FDL is offered only in configured-connection mode, when IsCpuTypeBase1500 accepts
            // the local target and its config object is FDL-capable. All three conditions must
            // hold.
            if (this.WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection
                && WizardUtilities.IsCpuTypeBase1500(localTarget)
                && this.Service.Utilities.ConnectionService.ConnObjectUtilities.IsCapableFdl(Service.Utilities.ConnectionService.EvvazaBasicsFacade.GetConfigObject(localTarget)))
            {
                elements.Add(new WizardListElementProtocol(WizardConnectionType.FDL, this.Service));
            }
            return new StandardValuesCollection(elements);
        }

        /// <summary>
        /// Gets interfaces from configured connection.
        /// </summary>
        /// <param name="target">The target anchor object of the Wizard.</param>
        /// <param name="context">
        /// The class that is used to provide context information about a components design. 
        /// You can use this information to change the structure of the list.
        /// </param>
        /// <param name="useLocalTarget">The useLocalTarget</param>
        /// <returns>The interfaces.</returns>
        protected override StandardValuesCollection GetInterfaceList(ICoreObject target, ITypeDescriptorContext context, bool useLocalTarget= true)
        {
            // Without the basics facade there is no list at all.
            // DetermineInterfaceFromWizardConfig returns null in that case.
            if (Service.EvvazaBasicsFacade == null)
            {
                return null;
            }

            List<WizardListElementInterface> interfaces = new List<WizardListElementInterface>();

            // A null target gives a collection built from null rather than a null result.
            if (target == null)
            {
                return new StandardValuesCollection(null);
            }

            // Without a local data object the base list is used.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return base.GetInterfaceList(target, context,useLocalTarget);
            }

            WizardDbType dbType = Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType;
            // A configured connection lists the interfaces derived from its connection info.
            // Missing info gives an empty collection, not the base list.
            if (dbType == WizardDbType.TCON_Configured)
            {
                IConnInfo tempConInfo = Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

                if (tempConInfo != null)
                {
                    this.GetInterfaceListFromConfiguredModeConnection(tempConInfo, ref interfaces,useLocalTarget);
                }

                return new StandardValuesCollection(interfaces.ToArray());
            }
            // All other DB types use the base class's list.
            return base.GetInterfaceList(target, context, useLocalTarget);

        }

        /// <summary>
        /// Overwrite the methode of base cllass,Sets the remote address in dbobject.
        /// </summary>
        /// <param name="dataObject">The dataObject is a IWizardDataObject.</param>
        public override void SetRemoteAddress(IWizardDataObject dataObject)
        {
            // Lets the base class set the address first. The address values are then also set, but
            // only when the remote interface is not InvalidId, the target is specific, broadcast
            // or multicast, and the editor is not TRCV_C.
            base.SetRemoteAddress(dataObject);
            if (Service.EditorSupport.DataContainer.RemoteInterface != null
                && Service.EditorSupport.DataContainer.RemoteInterface.Status == WizardInterfaceStatusType.InvalidId)
            {
                return;
            }
            if (Service.RemoteTarget.TargetType != WizardControllerTargetType.Specific
                && Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast
                && Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast)
            {
	            return;
            }

            if (Service.EditorSupport is TRCV_C_Support)
            {
	            return;
            }
            // A null data object skips this step.
            dataObject?.DataManager.SetTaddrAddress();
        }
        /// <summary>
        /// Overwrite the methode of base cllass,Sets the local address.
        /// </summary>
        public override void SetLocalAddress()
        {
            // After the base class sets the local address, the partner data object's address
            // values are recomputed so that they follow the new local address.
            base.SetLocalAddress();
            Service.EditorSupport.DataContainer.DataObjectRemote?.DataManager.SetTaddrValues();
        }

    }
}
