/*
 * Connects the property adapters of a connection wizard to the connection data objects held in
 * Service.EditorSupport.DataContainer. Each getter reads from the local or remote data object,
 * turns the stored value into what the adapter shows, passes it to adapter.ValidateValue when an
 * adapter is given, and returns it. Ports and ASCII TSAP text are derived from the hex TSAP
 * strings. Each setter converts the UI input back and writes it to the local data object. It then
 * calls UpdateRemoteDataObjectValues and refreshes the paired adapters. The remote interface is
 * cached in RemoteInterface and shared by the interface, subnet, node and storage members.
 */
using System;
using System.Data;
using System.Linq;
using System.Globalization;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

using StandardValuesCollection = System.ComponentModel.TypeConverter.StandardValuesCollection;

namespace Siemens.Welrator.Evvaza.Communications.OUCWizard
{
    /// <summary>
    /// This class handles the property adapters of the open user communication wizard
    /// for configured connections.
    /// </summary>
    internal class OUCPropertyAdapterHandler : WizardPropertyAdapterHandler
    {
        #region Private Members
        /// <summary>
        /// Created on the first call to GetConfigurationMode and returned unchanged on every later
        /// call, so the mode is always UseProgrammableDataBlocks.
        /// </summary>
        private WizardListElementConfigurationMode m_WizardElementConfigurationMode;
        #endregion

        #region CTor
        /// <summary>
        /// This is the constuctor.
        /// </summary>
        /// <param name="service">Wizard service for this kind of wizard.</param>
        internal OUCPropertyAdapterHandler(ITService service)
            : base(service)
        {
        }
        #endregion

        /// <summary>
        /// Determines the interface of the local or partner side.
        /// </summary>
        /// <param name="isLocal">True for the local side, false for the partner side.</param>
        /// <returns>Interface from STEP 7 note that according to the standard value list of the corresponding 
        /// property adapter.</returns>
        internal override WizardListElementInterface DetermineInterfaceFromWizardConfig(bool isLocal)
        {
            // Get Interface list and get SET  intarface from coreobject
            IWizardPropertyAdapterBase interfaceAdapter = Service.GetDictionaryPropertyAdapter(isLocal ? "TechFunc.InterfaceListLocal" : "TechFunc.InterfaceListPartner");
            // Reads the selectable interfaces from the standard values of the local or partner
            // interface list adapter. When the adapter is missing, or its converter yields no
            // StandardValuesCollection, no interface can be chosen.
            StandardValuesCollection interfaceList = interfaceAdapter != null ? 
                interfaceAdapter.TypeConverter.GetStandardValues() as StandardValuesCollection : null;
            // Without a list there is nothing to match, so the caller gets null rather than an
            // empty result.
            if (interfaceList == null)
            {
                return null;
            }

            // If no connection from local interface, then whe need use the default
            if (IsUnknownTarget(Service.EditorSupport.DataContainer.LocalTarget))
            {
                // When the local target is unknown, list matching is skipped and the default
                // interface from GetLocalInterface is used instead.
                return GetLocalInterface(interfaceAdapter);
            }

            int interfaceListCount = interfaceList.Count;
            // Returns the first non-null entry, in list order, that
            // Service.Utilities.CheckLocalInterface accepts, so the order of the standard values
            // decides ties.
            for (int i = 0; i < interfaceListCount; ++i)
            {
                WizardListElementInterface iElement = (WizardListElementInterface)interfaceList[i];
                 if (iElement != null && Service.Utilities.CheckLocalInterface(iElement))
                     return iElement;
            }

            // No entry passed the check.
            return null;
        }

        #region Getter and setter for properties

        /// <summary>
        /// Gets connection ID of local partner.
        /// </summary>
        /// <param name="adapter">The calling property adapter.</param>
        /// <returns>Local connection Id or empty if no local data object is set.</returns>
        public override string GetConnectionIdLocal(IWizardPropertyAdapterBase adapter)
        {
            // Without a local data object there is no id to show, so the adapter is still
            // validated with an empty string to keep its state in line with the returned value.
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                if (adapter != null)
                {
                    adapter.ValidateValue(string.Empty, null);
                }
                return string.Empty;
            }

            ushort idAssigned;
            // GetParam_ID returns both a classification and the id it assigned; the switch below
            // uses the classification to decide which of the two ids is shown.
            WizardGetParamIdResult result = Service.GetParam_ID(out idAssigned);
            // Convert.ToUInt16 accepts any convertible stored type and throws if the stored id
            // does not fit in 0..65535.
            ushort actualUserId = Convert.ToUInt16(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("id"));
            string connectionIdLocal = string.Empty;
            switch (result)
            {
                // For example, with a stored id of 5 and a NumberDefault result, the value "5" is
                // shown and also written back through SetParam_ID, so the parameter follows the
                // data object.
                case WizardGetParamIdResult.NumberDefault:
                    connectionIdLocal = actualUserId.ToString(CultureInfo.InvariantCulture);

                    Service.SetParam_ID(actualUserId);
                    break;

                // The stored id is shown, but nothing is written back, unlike the NumberDefault
                // case.
                case WizardGetParamIdResult.NotNumeric:
                case WizardGetParamIdResult.NumberNotVisible:
                    connectionIdLocal = actualUserId.ToString(CultureInfo.InvariantCulture);
                    break;

                // The assigned id is shown even when it is out of range, so that ValidateValue can
                // flag it to the user.
                case WizardGetParamIdResult.NumberOutOfRange:
                case WizardGetParamIdResult.NumberValid:
                    connectionIdLocal = idAssigned.ToString(CultureInfo.InvariantCulture);
                    break;
            }

            // A result not handled by the switch leaves the id empty, and an empty string is
            // validated and returned.
            if (adapter != null)
            {
                adapter.ValidateValue(connectionIdLocal, null);
            }
            return connectionIdLocal;
        }

        /// <summary>
        /// Gets connection ID of remote partner.
        /// </summary>
        /// <param name="adapter">The calling property adapter.</param>
        /// <returns>Remote connection Id.</returns>
        public override string GetConnectionIdRemote(IWizardPropertyAdapterBase adapter)
        {
            if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
            {
                if (adapter != null)
                {
                    adapter.ValidateValue(string.Empty, null);
                }
                return string.Empty;
            }

            object val = Service.EditorSupport.DataContainer.DataObjectRemote.GetValue("id");
            // This is an unboxing cast, so the stored "id" must be a boxed ushort; any other type
            // throws InvalidCastException.
            var id = (ushort)val;
         
            if (adapter != null)
            {
                adapter.ValidateValue(id.ToString(CultureInfo.InvariantCulture), null);
            }

            return id.ToString(CultureInfo.InvariantCulture);
        }

        #region Local port

        /// <summary>
        /// Shows the local port only when the adapter should be enabled; otherwise the port stays
        /// empty.
        /// </summary>
        public override string GetLocalPort(IWizardPropertyAdapterBase adapter)
        {
            // this also covers Generic CP
            string localPort = string.Empty;
            if (Service.AdapterUtilities.ShouldLocalPortAdapterBeEnabled())
            {
                // A null local_tsap_id is treated as an empty string so the checks below never see
                // null.
                string localTsapId = (string)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("local_tsap_id") ?? string.Empty;
                // When TSAPs are used as integers and the stored value is not a hex string, the
                // raw stored text is shown as the port.
                if (Service.BlockService.UseTSapAsInt(true) 
                    && !WizardStringUtilities.IsStringHexString(localTsapId)) // Generic CP
                {
                    localPort = localTsapId;
                }
                else
                {
                    // Otherwise the hex TSAP string is converted to a port number by the string
                    // utility.
                    localPort = WizardStringUtilities.ConvertHexStringToPortNumber(localTsapId).ToString(CultureInfo.InvariantCulture);
                }
            }

            // do not show 0
            if (localPort.Equals("0"))
            {
                // A port of "0" means no port and is shown as an empty field; both the adapter and
                // the caller see the empty string.
                localPort = string.Empty;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(localPort, null);
            }
            return localPort;
        }

        public override void SetLocalPort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            // Only string input is handled; any other value type is ignored and leaves the data
            // object unchanged.
            string localPort = propertyValue as string;
            if (localPort == null)
            {
                return;
            }

            ushort number;
            // TryParse takes 0..65535 with optional surrounding whitespace, so " 2000" is
            // accepted, while "70000", "-1" or "abc" fall through to the else branch.
            if (UInt16.TryParse(localPort, out number)) // valid ushort
            {
                string localPortHex = WizardStringUtilities.ConvertToHexString(number);
                // The value is written only when the hex form differs from the stored one, which
                // avoids a redundant change notification.
                if (localPortHex != (string)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("local_tsap_id"))
                {
                    Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", localPortHex);
                }
            }
            else
            {
                // Input that is not a valid ushort clears local_tsap_id instead of keeping the
                // previous port.
                Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", string.Empty);
            }

            // The remote data object is updated from the new local TSAP first, and only then is
            // the port adapter refreshed, so it reads the updated values.
            Service.BlockService.UpdateRemoteDataObjectValues();
            Service.AdapterUtilities.RefreshLocalPort();
        }

        #region Local ascii

        public override string GetLocalTsapAsc(IWizardPropertyAdapterBase adapter)
        {
            string localTsapIdAscii = string.Empty;
            // The ASCII view exists only for ISO-on-TCP connections; for any other connection type
            // it stays empty.
            if ( Service.EditorSupport.DataContainer.DataObjectLocal != null &&
                (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype") == WizardConnectionType.ISOonTCP)
            {
                string localTsapId = (string)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("local_tsap_id");
                // A TSAP whose bytes include control characters cannot be shown as readable text,
                // so the ASCII field is left empty and only the hex field shows it.
                if (!string.IsNullOrEmpty(localTsapId) && !WizardTsapUtilities.ContainsControlCharacter(localTsapId))
                {
                    localTsapIdAscii = WizardTsapUtilities.ConvertToAsciiString(localTsapId);
                } 
            }

            if (adapter != null)
            {
                adapter.ValidateValue(localTsapIdAscii, null);
            }
            return localTsapIdAscii;
        }

        public override void SetLocalTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            string localTsapAscii = propertyValue as string; // need to be a string
            // An empty entry is refused when the remote target is a specific station: the adapter
            // is refreshed back to the stored value and nothing is written.
            if (localTsapAscii != null && localTsapAscii.Length == 0
                && Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific
                && Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast
                && Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast)
            {
                if (adapter != null) // if string empty, refresh
                {
                    // Refreshing with ControlValue replaces the emptied control content with the
                    // current value.
                    adapter.Refresh(PropertyChangedReason.ControlValue, false);
                }
                return;
            }

            // For unspecific, broadcast or multicast targets an empty entry is accepted and
            // converted like any other text.
            Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", WizardTsapUtilities.ConvertToTsapId(localTsapAscii));

            Service.BlockService.UpdateRemoteDataObjectValues();

            // refresh hex
            IWizardPropertyAdapterBase localTsapId = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapId");
            // The hex adapter is refreshed after the write because both adapters show the same
            // local_tsap_id value in different forms.
            if (localTsapId != null)
            {
                localTsapId.Refresh(PropertyChangedReason.CompleteValue, true);
            }
        }

        #endregion

        #region Local hex

        public override object GetLocalTsapId(IWizardPropertyAdapterBase adapter)
        {
            string localTsapId = string.Empty;
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null &&
                (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype") == WizardConnectionType.ISOonTCP)
            {
                // The stored value is returned as-is; a value that is not a string yields null.
                localTsapId = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("local_tsap_id") as string;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(localTsapId, null);
            }
            return localTsapId;
        }

        public override void SetLocalTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            string localTsapId = propertyValue as string;
            if (localTsapId == null)
            {
                return;
            }

            // Normalises the input: for example, " ab01 " is stored as "AB01". ToUpperInvariant
            // keeps the letters independent of the UI culture.
            localTsapId = localTsapId.Trim();
            localTsapId = localTsapId.ToUpper(CultureInfo.InvariantCulture);

            Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("local_tsap_id", localTsapId);

            Service.BlockService.UpdateRemoteDataObjectValues();

            // refresh ascii
            IWizardPropertyAdapterBase localTsapAsc = Service.GetDictionaryPropertyAdapter("TechFunc.LocalTsapAsc");
            // Keeps the ASCII view in step with the hex value that was just written.
            if (localTsapAsc != null)
            {
                localTsapAsc.Refresh(PropertyChangedReason.CompleteValue, true);
            }
        }

        #endregion

        #endregion

        #region Remote port

        #region Get remote interface

        /// <summary>
        /// Gets remote interface for current control
        /// </summary>
        /// <param name="adapter">The calling property adapter.</param>
        /// <returns>Interface from STEP 7 note that according to the standard value list of the corresponding 
        /// property adapter.</returns>
        public override WizardListElementInterface GetRemoteInterface(IWizardPropertyAdapterBase adapter)
        {
            // An empty standard value list, for example when the project has no suitable CPU or
            // CP, ends the method before the target is checked.
            StandardValuesCollection interfaceModuleList = adapter != null ? adapter.TypeConverter.GetStandardValues() as StandardValuesCollection : null;

            // this can happen if the eg no CPU or CP is available in the project, then the adapter is empty
            if (interfaceModuleList == null || interfaceModuleList.Count < 1)
            {
                return null;
            }

            // if target is unknown, no interface is returned
            if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific
                || Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast
                || Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
                // These target types have no single partner station, so there is no partner
                // interface to choose.
                return null;
            }

            // return buffered interface
            if (RemoteInterface != null)
            {
                // Once resolved, the interface is cached in RemoteInterface and returned on every
                // later call while that property stays non-null.
                return RemoteInterface;
            }

            // get interface from UDT DB, or if not available from remote partner
            bool valid;
            ICoreObject iface = Service.Utilities.GetRemoteInterfaceNodeFromLocalDbRemoteAddress(out valid);
            // Prefers the interface node resolved from the remote address stored in the local UDT
            // DB. If no list element can be created from it, the first entry of the standard value
            // list is used.
            RemoteInterface = Service.Utilities.CreateInterfaceModuleListElement(iface, Service.RemoteTarget.Target, valid)
                ?? interfaceModuleList[0] as WizardListElementInterface;

            // update UI
            if (RemoteInterface != null)
            {
                // Writes the chosen interface's id into the remote data object so the UI reflects
                // the selection.
                SetInterfaceId(RemoteInterface, Service.EditorSupport.DataContainer.DataObjectRemote);
            }

            return RemoteInterface;
        }
        #endregion

        /// <summary>
        /// GetRemoteInterface is called only for its side effect of filling RemoteInterface; its
        /// return value is read back through the property.
        /// </summary>
        public override string GetRemoteSubnet(IWizardPropertyAdapterBase adapter)
        {
            // get interface
            GetRemoteInterface(Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner"));

            // get subnet attribute
            if (RemoteInterface == null || RemoteInterface.Node  == null)
            {
                // These early empty returns do not call ValidateValue, unlike the successful path
                // below.
                return string.Empty;
            }

            ICoreObject subnet = Service.Navigation.GetSubnetFromNode(RemoteInterface.Node);
            if (subnet == null)
            {
                return string.Empty;
            }

            // return mlstring name
            string ret = Service.Navigation.GetNameFromCoreObject(subnet);
            // The subnet's display name is what the adapter shows.
            if (adapter != null)
            {
                adapter.ValidateValue(ret, null);
            }

            return ret;
        }

        /// <summary>
        /// Is called when property GetRemoteAddress is requested.
        /// </summary>
        public override string GetRemoteAddress(IWizardPropertyAdapterBase adapter)
        {
            // The kind of remote target decides where the remote address comes from.
            WizardControllerTargetType ct = Service.RemoteTarget.TargetType;
            string ret;
            switch (ct)
            {
                    /* UDT specific */
                case WizardControllerTargetType.Unspecific:
                    // For an unspecific target the address comes only from the local UDT DB.
                    ret = GetRemoteAddressFromLocalUdtDb();
                    break;

                    /* Broadcast address of the subnet */
                case WizardControllerTargetType.Broadcast:
                    // The broadcast address is derived from the configuration object of the local
                    // interface node, that is, from the local subnet.
                    Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase parent = Service.EvvazaBasicsFacade.GetConfigObject(GetLocalNodeCoreObject());
                    ret = Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(parent);
            
                    if (string.IsNullOrEmpty(ret))
                    {
                        // A fixed fallback broadcast address is used when none can be derived.
                        ret = "192.168.0.255";
                    }
                    break;

                    /* Mailticast */
                case WizardControllerTargetType.Multicast:
                    /* first try local db */
                    ret = GetRemoteAddressFromLocalUdtDb();
                    // A fixed fallback multicast address is used when the local UDT DB holds none.
                    if (string.IsNullOrEmpty(ret))
                    {
                        ret = "224.0.1.0";
                    }
                    break;

                    /* either known station selected or current relation is already a "configurable" S7-1200/1500 connection
                     * then we also get it from remote UDT DB */
                case WizardControllerTargetType.Specific:
                    ret = GetRemoteAddressFromTarget();
                    break;

                    /* for all other cases return an empty address */
                default:
                    // Any other target type shows an empty address.
                    ret = string.Empty;
                    break;
            }
            
            if (adapter != null)
            {
                // The adapter is always enabled here; whether it can be edited depends only on
                // ShouldRemoteAddressAdapterBeReadOnly.
                adapter.Enable = true;
                adapter.ReadOnlyInternal = Service.AdapterUtilities.ShouldRemoteAddressAdapterBeReadOnly();
                adapter.ValidateValue(ret, null);
            }
            return ret;
        }

        #region Remote storage
        /// <summary>
        /// Is called when the remote storage is changed. 
        /// This is based remote blocks.
        /// </summary>
        public override void SetRemoteStorage(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            // A null value leaves everything unchanged, and the finally block below is not reached
            // either.
            if (propertyValue == null)
            {
                return;
            }

            // Every path after this point, including each early return, runs the finally block
            // that relinks the data objects.
            try
            {
                // new (empty, not generated) remote UDT
                WizardListElementStorage newStorage = propertyValue as WizardListElementStorage;
                if (newStorage != null)
                {
                    // A new list element requests a fresh UDT DB. The old business logic object is
                    // dropped first, and a new one is built on the newly created
                    // Service.RemoteUdt.
                    if (newStorage.IsNew)
                    {
                        RemoteTobObject = null;

                        Service.BlockService.CreateRemoteUdtDb();
                        RemoteTobObject = new TOBusinessLogicObject(Service.RemoteUdt, Service.EditorSupport);

                        // update remote address since target was changed
                        WizardPropertyAdapterHandler.SetNextStationAddr(Service, Service.EditorSupport.DataContainer.DataObjectRemote, false);

                        Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                    }
                    else if (object.Equals(Service.RemoteUdt, newStorage.CoreObject))
                    {
                        // Reselecting the UDT DB that is already active is a no-op apart from the
                        // finally block.
                        return;
                    }
                    else
                    {
                        // a new UDT DB has been selected from the list
                        RemoteTobObject = null;

                        // Switching to an existing UDT DB can change the interface id, so the
                        // interface is reloaded from it before the dependent adapters are updated.
                        Service.BlockService.ChangeRemoteUdtDb(newStorage);

                        // load interface from data base, if it's set. the id will be changed.
                        LoadRemoteInterface();

                        Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                    }
                    return;
                }

                // convert ui input to string, if it string or return
                string text = propertyValue as string;
                // Text input is accepted only if it is non-empty and at most 128 characters long;
                // anything else is ignored.
                if (string.IsNullOrEmpty(text) || text.Length > 128)
                {
                    return;
                }

                // the text is the command to create a new storage
                string createNewStorage = new MultiLanguageString("STORAGE_NEW_DB", typeof(Resources.Communications)).ToString();
                // Typing the localised "new DB" entry, compared without regard to case, creates an
                // unnamed new UDT DB, just as selecting the new list element does.
                if (0 == string.Compare(text, createNewStorage, true, CultureInfo.InvariantCulture))
                {
                    Service.BlockService.CreateRemoteUdtDb();
                    WizardPropertyAdapterHandler.SetNextStationAddr(Service, Service.EditorSupport.DataContainer.DataObjectRemote, false);
                    Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                    return;
                }

                // or ui input storage name is equal to current storage, then don't create a new
                string udtName = WizardBlockUtilities.GetUdtDbName(Service.RemoteUdt);
                // Typing the name of the current UDT DB, ignoring case, changes nothing.
                if (0 == string.Compare(text, udtName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                // it's the (maybe absolute path) name of an UDT
                ICoreObject cpu = Service.RemoteTarget.Target;
                // The text is first looked up as an absolute block name on the remote CPU, then as
                // a plain UDT name.
                ICoreObject udt = Service.BlockService.TryToGetBlockByAbsoluteName(cpu, text) 
                    ?? Service.BlockService.TryToGetUdt(cpu, text);

                // no such UDT => create new UDT
                if (udt == null)
                {
                    // While a UDT DB with this name is being created, a repeated call with the
                    // same text returns instead of creating a second one. The marker is set before
                    // the creation and cleared after it.
                    if (CurrentCreateUdtName == text)
                    {
                        return;
                    }

                    CurrentCreateUdtName = text;
                    Service.BlockService.CreateRemoteUdtDb(text);
                    WizardPropertyAdapterHandler.SetNextStationAddr(Service, Service.EditorSupport.DataContainer.DataObjectRemote, false);
                    Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                    CurrentCreateUdtName = string.Empty;
                    return;
                }

                // otherwise change UDT (but only if it worked)
                WizardListElementStorage newStorage2 = new WizardListElementStorage(udt);
                // An existing UDT DB is switched to, and the dependent adapters are updated only
                // if ChangeRemoteUdtDb returned the new object.
                ICoreObject newUdt = Service.BlockService.ChangeRemoteUdtDb(newStorage2);
                if  (newUdt != null)
                {
                    Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                }                
            }
            finally
            {
                IWizardDataContainer container = Service.EditorSupport.DataContainer;
                // Relinks the local data object to the current remote data object and target. This
                // has to run first, because the higher-node attribute set next depends on it.
                container.DataObjectLocal?.UpdateLinks(container.DataObjectRemote, container.RemoteTarget);
                // call it at last otherwise isUsingHigherNodeAttributes can't be set correct
                SetInterfaceIsUsingHigherNodeAttributeToConnPoint(RemoteInterface, container.DataObjectRemote);
            }
        }

        #endregion

        public override string GetRemotePort(IWizardPropertyAdapterBase adapter)
        {
            string remotePort = string.Empty;
            if (Service.AdapterUtilities.ShouldRemotePortAdapterBeEnabled() 
                && Service.EditorSupport.DataContainer.DataObjectLocal != null)
            {
                // Unlike GetLocalPort, this checks for a local data object and maps a null
                // rem_tsap_id to an empty string.
                string remoteTsapId = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("rem_tsap_id") as string ?? string.Empty;
                if (Service.BlockService.UseTSapAsInt(true) 
                    && !WizardStringUtilities.IsStringHexString(remoteTsapId)) // Generic CP
                {
                    // In integer mode with a non-hex value: empty stays empty, a dotted value is
                    // converted by the port helper, and any other text is shown unchanged as the
                    // port.
                    remotePort = string.IsNullOrEmpty(remoteTsapId) ? string.Empty :
                                 remoteTsapId.Contains(".")
                                                ? WizardStringUtilities.ConvertHexStringToPortNumber(remoteTsapId).ToString(CultureInfo.InvariantCulture)
                                                : remoteTsapId;
                }
                else
                {
                    // first two bytes
                    remotePort = WizardStringUtilities.ConvertHexStringToPortNumber(remoteTsapId).ToString(CultureInfo.InvariantCulture);
                }
            }

            // do not show 0
            if (remotePort.Equals("0"))
            {
                // As with the local port, "0" is shown as an empty field.
                remotePort = string.Empty;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(remotePort, null);
            }
            return remotePort;
        }

        public override void SetRemotePort(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            // disabled in rack device active connections
            if (!WizardUtilities.AllowToUseRemotePort(Service.EditorSupport.DataContainer.LocalTarget,
                     AdapterSelectedConnType, Convert.ToByte(Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("active_est")) != 1))
            {
                // The third argument is true when active_est is not 1. When the helper disallows a
                // remote port for this target, connection type and setting, the input is ignored.
                return;
            }

            string remotePort = propertyValue as string;
            if (remotePort == null)
            {
                return;
            }

            ushort number;
            // Valid input such as "102" is stored in hex form; invalid or out-of-range input such
            // as "70000" clears rem_tsap_id.
            bool validNumber = UInt16.TryParse(remotePort, out number);

            string remoteTSapHex = validNumber ? WizardStringUtilities.ConvertToHexString(number) : string.Empty;

            Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("rem_tsap_id", remoteTSapHex);

            Service.BlockService.UpdateRemoteDataObjectValues();
            // As in SetLocalPort, the remote data object is updated before the port adapter is
            // refreshed.
            Service.AdapterUtilities.RefreshRemotePort();
        }

        #region Remote ascii

        public override object GetRemoteTsapAsc(IWizardPropertyAdapterBase adapter)
        {
            // Mirrors GetLocalTsapAsc for rem_tsap_id: it gives a value only for ISO-on-TCP and
            // stays empty when the TSAP contains control characters.
            string remoteTsapIdAscii = string.Empty;
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null &&
                (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype") == WizardConnectionType.ISOonTCP)
            {
                string remoteTsapId = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("rem_tsap_id") as string;
                if (!string.IsNullOrEmpty(remoteTsapId) && !WizardTsapUtilities.ContainsControlCharacter(remoteTsapId))
                {
                    remoteTsapIdAscii = WizardTsapUtilities.ConvertToAsciiString(remoteTsapId);
                }
            }

            if (adapter != null)
            {
                adapter.ValidateValue(remoteTsapIdAscii, null);
            }
            return remoteTsapIdAscii;
        }

        public override void SetRemoteTsapAsc(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null || propertyValue == null)
            {
                return;
            }

            string remoteTsapAscii = propertyValue as string; // need to be a string
            // Unlike SetLocalTsapAsc, an empty string is converted and stored whatever the remote
            // target type.
            Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("rem_tsap_id", WizardTsapUtilities.ConvertToTsapId(remoteTsapAscii));

            Service.BlockService.UpdateRemoteDataObjectValues();

            // refresh hex
            IWizardPropertyAdapterBase remoteTsapId = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapId");
            if (remoteTsapId != null)
            {
                remoteTsapId.Refresh(PropertyChangedReason.CompleteValue, true);
            }
        }

        #endregion
        
        #region Remote hex

        public override object GetRemoteTsapId(IWizardPropertyAdapterBase adapter)
        {
            string remoteTsapId = string.Empty;
            if (Service.EditorSupport.DataContainer.DataObjectLocal != null &&
                (WizardConnectionType)Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype") == WizardConnectionType.ISOonTCP)
            {
                // For ISO-on-TCP the stored remote TSAP is returned unchanged; a value that is not
                // a string yields null.
                remoteTsapId = Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("rem_tsap_id") as string;
            }

            if (adapter != null)
            {
                adapter.ValidateValue(remoteTsapId, null);
            }
            return remoteTsapId;
        }

        public override void SetRemoteTsapId(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
            {
                return;
            }

            string remoteTsapId = propertyValue as string; // need to be a string
            if (remoteTsapId == null)
            {
                return;
            }

            // Trimmed and upper-cased with the invariant culture, as in SetLocalTsapId, so " e0 02
            // " is stored as "E0 02".
            remoteTsapId = remoteTsapId.Trim();
            remoteTsapId = remoteTsapId.ToUpper(CultureInfo.InvariantCulture);
            Service.EditorSupport.DataContainer.DataObjectLocal.SetValue("rem_tsap_id", remoteTsapId);

            Service.BlockService.UpdateRemoteDataObjectValues();

            // refresh ascii
            IWizardPropertyAdapterBase remoteTsapAsc = Service.GetDictionaryPropertyAdapter("TechFunc.RemoteTsapAsc");
            if (remoteTsapAsc != null)
            {
                // Refreshes the remote ASCII adapter so it shows the new hex value as text.
                remoteTsapAsc.Refresh(PropertyChangedReason.CompleteValue, true);
            }
        }

        #endregion

        #endregion

        #region Get configuration mode
        /// <summary>
        /// Gets configuration mode for current control (with PG or with UDT.
        /// </summary>
        /// <param name="adapter">The calling property adapter</param>
        /// <returns>configuration mode from STEP 7 note that according to the standard value list of the corresponding 
        /// property adapter</returns>
        public override WizardListElementConfigurationMode GetConfigurationMode(IWizardPropertyAdapterBase adapter)
        {
            // Lazily creates the mode on the first call and returns the same instance afterwards,
            // whatever adapter is passed.
            return m_WizardElementConfigurationMode
                ?? (m_WizardElementConfigurationMode = new WizardListElementConfigurationMode(WizardConfigurationModeType.UseProgrammableDataBlocks));
        }
        
        #endregion
        #endregion        

        #region  Internal
        internal ICoreObject GetLocalNodeSubnetCoreObject()
        {
            // Resolves the subnet from the local interface node; the result depends on what
            // GetSubnetFromNode returns for that node.
            return Service.Navigation.GetSubnetFromNode(GetLocalNodeCoreObject());
        }

        internal ICoreObject GetRemoteNodeCoreObject()
        {
            // PV interface is already buffered in RemoteInterface during GetLocalInterface()
            GetLocalInterface(Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListPartner"));
            // Returns the node of the buffered RemoteInterface, or null when no remote interface
            // is set.
            return RemoteInterface?.Node;
        }

        internal ICoreObject GetRemoteNodeSubnetCoreObject()
        {
            // Combines GetRemoteNodeCoreObject with the subnet lookup, so it fills RemoteInterface
            // as a side effect.
            return Service.Navigation.GetSubnetFromNode(GetRemoteNodeCoreObject());
        }

        private string GetRemoteAddressFromLocalUdtDb()
        {
            // Both the unspecific and the multicast cases of GetRemoteAddress read the address
            // from the local data object through this helper.
            return GetRemoteAddressFromUdtDb(Service.EditorSupport.DataContainer.DataObjectLocal);
        }
        #endregion

        #region NOT needed for OUC

        public override object GetLocalLSAP(IWizardPropertyAdapterBase adapter)
        {
            // This wizard has no LSAP values: the LSAP getters return null and the setters ignore
            // their input.
            return null;
        }

        public override void SetLocalLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {

        }

        public override object GetRemoteLSAP(IWizardPropertyAdapterBase adapter)
        {
            return null;
        }

        public override void SetRemoteLSAP(IWizardPropertyAdapterBase adapter, object propertyValue)
        {

        }

        public override object GetConnTableStatus(IWizardPropertyAdapterBase adapter)
        {
            // No connection table status is given for this wizard, so null is returned.
            return null;
        }

        #endregion
    }
}
