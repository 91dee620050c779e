/*
 * Builds the lists of data blocks and configured connections that the wizard offers for selection,
 * and copies values read from a data block back into the wizard's property adapters. GetUdtList is
 * the entry point for the lists: in configured-connection mode it hands off to
 * GetConfiguredConnectionList, and otherwise it collects instance DBs from the block service. The
 * SetXxxFromDb methods take a changed DB value and find the matching adapter in
 * Service.BasePropertyContainer by key. Only when the adapter's current value differs do they
 * write to it or refresh it. Helpers parse bracketed member names, '#'-separated values and
 * '.'-separated hex strings, and Dispose clears the shared service and interface references.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// This class handles a number of dependencies which are processed in the wizard.
    /// </summary>
    internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler, IDisposable, IServiceProvider
    {
        #region Methods

        /// <summary>
        /// Returns the selectable entries for target. When addNew is set, an empty placeholder
        /// entry sits at index 0. When protocolfilter is false, configured connections are listed
        /// for every type instead of only the currently selected connection type.
        /// </summary>
        private List<WizardListElementStorage> GetUdtList(ICoreObject target, bool addNew, bool protocolfilter = true)
        {
            var tempUdtList = new List<WizardListElementStorage>();

            var adapterConfigurationMode = Service.BasePropertyContainer["TechFunc.ConfigurationMode"] as IWizardPropertyAdapterBase;

            if (adapterConfigurationMode != null)
            {
                // The configuration-mode adapter decides the branch: UseConfiguredConnection lists
                // connection points and returns early, and any other mode or a missing adapter
                // falls through to the DB search.
                WizardListElementConfigurationMode listEntry = GetConfigurationMode(adapterConfigurationMode);
                if (listEntry != null)
                {
                    if (listEntry.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
                    {
                        if (addNew)
                        {
                            // This placeholder is a connection-point entry with no core object, so
                            // that both list branches start with the same kind of element as the
                            // rest of their list.
                            tempUdtList.Insert(0, new WizardListElementStorageConnPoint(null, null));
                        }

                        GetConfiguredConnectionList(target, ref tempUdtList, protocolfilter ? AdapterSelectedConnType : WizardConnectionType.Unknown);

                        return tempUdtList;
                    }
                }
            }

            if (addNew)
            {
                tempUdtList.Insert(0, new WizardListElementStorage((string)null));
            }

            // CPUs with type-safe DBs are searched by the "TCON_IP_v4", "Global_DB" and
            // "TCON_IP_RFC" types. Other CPUs get every instance DB whose subtype contains
            // "DB.TO.COMM.".
            if (WizardUtilities.CpuSupportsTypeSafeDBs(target))
            {
                // subtype is declared once, outside both loops, so a DB without a parent is judged
                // by the subtype last read for an earlier DB.
                string subtype = string.Empty;

                using (ICoreObjectCollection tcp = Service.BlockService.GetUdtInstanceDbs(target, "TCON_IP_v4"))
                {
                    if (tcp != null)
                    {
                        foreach (ICoreObject udt in tcp)
                        {
                            ICoreObject DBparent = udt.GetParent();
                            if (DBparent != null)
                            {
                                subtype = WizardUtilities.GetSubTypeAsString(DBparent);
                            }

                            // A "TCON_IP_v4" DB is listed only when it lies in a
                            // "ProgramResourcesFolder" or is the DB currently assigned as
                            // Service.LocalUdt or Service.RemoteUdt.
                            if (subtype == "ProgramResourcesFolder")
                            {
                                tempUdtList.Add(new WizardListElementStorage(udt));
                            }
                            else if ((Object.Equals(Service.LocalUdt, udt)) || (Object.Equals(Service.RemoteUdt, udt)))
                            {
                                tempUdtList.Add(new WizardListElementStorage(udt));
                            }
                        }
                    }
                }

                using (ICoreObjectCollection gdb = Service.BlockService.GetUdtInstanceDbs(target, "Global_DB"))
                {
                    if (gdb != null)
                    {
                        foreach (ICoreObject udt in gdb)
                        {
                            // A data object is created only to query IsConfiguredConnectionDb. A
                            // DB for which no data object can be built is skipped entirely.
                            IWizardDataObject wdo = WizardDataObject.CreateDataObject(Service, udt, DataLayerPartner.Local, false);
                            if (wdo != null)
                            {
                                ICoreObject DBparent = udt.GetParent();
                                if (DBparent != null)
                                {
                                    subtype = WizardUtilities.GetSubTypeAsString(DBparent);
                                }

                                // Global DBs are listed unless they belong to a configured
                                // connection. The one exception is the current local or remote DB,
                                // which is listed even then so the active selection stays visible.
                                if (subtype == "ProgramResourcesFolder")
                                {
                                    if (!wdo.IsConfiguredConnectionDb)
                                    {
                                        tempUdtList.Add(new WizardListElementStorage(udt));
                                    }
                                }
                                else if ((Object.Equals(Service.LocalUdt, udt)) || (Object.Equals(Service.RemoteUdt, udt)))
                                {
                                    tempUdtList.Add(new WizardListElementStorage(udt));
                                }
                                else if (!wdo.IsConfiguredConnectionDb)
                                {
                                    tempUdtList.Add(new WizardListElementStorage(udt));
                                }

                            }
                        }
                    }
                }

                using (ICoreObjectCollection rfc = Service.BlockService.GetUdtInstanceDbs(target, "TCON_IP_RFC"))
                {
                    // Returning here and falling to the final return give the same list. The early
                    // exit only skips the AddRange when the service finds no collection.
                    if (rfc == null)
                    {
                        return tempUdtList;
                    }
                    // Every "TCON_IP_RFC" instance DB is added without a folder or ownership
                    // check.
                    tempUdtList.AddRange(from udt in rfc.Cast<ICoreObject>() select new WizardListElementStorage(udt));
                }
            }
            else
            {
                using (ICoreObjectCollection udts = Service.BlockService.GetUdtInstanceDbs(target, String.Empty))
                {
                    if (udts == null)
                    {
                        return tempUdtList;
                    }
                    tempUdtList.AddRange(from udt in udts.Cast<ICoreObject>()
                                         where (WizardUtilities.GetSubTypeAsString(udt).Contains("DB.TO.COMM."))
                                         select new WizardListElementStorage(udt));
                }
            }

            return tempUdtList;
        }

        /// <summary>
        /// This method fills list with connections supported by target
        /// </summary>
        private void GetConfiguredConnectionList(ICoreObject target, ref List<WizardListElementStorage> list, WizardConnectionType protocolType)
        {
            IConnService connService = Service.Utilities.ConnectionService;
            if (connService == null)
            {
                return;
            }

            string targetConnection;
            // The connection type maps to a config object type name. Unknown and any unmapped type
            // leave the name empty, so configObj stays null and is passed as null to
            // GetConnsFromCpu.
            switch (protocolType)
            {
                case WizardConnectionType.ISOonTCP:
                    targetConnection = "IsoOnTcpConnectionPoint";
                    break;
                case WizardConnectionType.FDL:
                    targetConnection = "FdlConnectionPoint";
                    break;
                case WizardConnectionType.TCP:
                    targetConnection = "TcpConnectionPoint";
                    break;
                case WizardConnectionType.ISO:
                    targetConnection = "IsoConnectionPoint";
                    break;
                case WizardConnectionType.UDP:
                    targetConnection = "UdpConnectionPoint";
                    break;
                default:
                    targetConnection = string.Empty;
                    break;
            }

            IConfigObjectTypeInfo configObj = null;
            if (targetConnection.Length != 0)
            {
                configObj = connService.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo(targetConnection, new DlcVersion(-1, -1, -1, -1));
            }

            // If the target has no config object, list is returned unchanged, keeping any
            // placeholder the caller added.
            IConfigObject configTarget = Service.EvvazaBasicsFacade.GetConfigObject(target);
            if (configTarget == null)
            {
                return;
            }

            // Whatever GetConnsFromCpu returns is narrowed to these five connection point types,
            // so other connection kinds never reach the list.
            var whiteList = new HashSet<string>(){"IsoOnTcpConnectionPoint", "TcpConnectionPoint", "IsoConnectionPoint",  "UdpConnectionPoint", "FdlConnectionPoint"};
            var connections = connService.ConnLinkModel.GetConnsFromCpu(configTarget.ConfigObject, configObj).Cast<IConfigObject>().Where(x => whiteList.Contains(x.ConfigObject.ConfigObjectType.Name)).Select(x => x.ConfigObject.CoreObject);

            foreach (ICoreObject connection in connections)
            {
                // found is true when the connection is not yet in list. A linear scan is used, and
                // it compares by Object.Equals on the core object.
                bool found = true;
                foreach (WizardListElementStorage listEntry in list)
                {
                    if (Object.Equals(listEntry.CoreObject, connection))
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    list.Add(new WizardListElementStorageConnPoint(null, connection));
                }
            }
        }

        #endregion

        #region Privates
        /// <summary>
        /// Splits a member name such as "Name[3]" on '[' and ']' into ["Name", "3", ""], giving
        /// csPropertyName "Name" and bPropId 3. A null member or a name without brackets leaves the
        /// name empty and the id at 255. The method returns true on every path that completes;
        /// Convert.ToByte throws for an id outside 0..255 or one that is not a number.
        /// </summary>
        private bool GetDPPropertyNameAndID(IMember member, out string csPropertyName, out byte bPropId)
        {
            csPropertyName = string.Empty;
            bPropId = 255;
            if (member == null)
            {
                return true;
            }

            string sName = member.Name;
            const char paramsep = '[';
            const char paramend = ']';
            string[] strarr = sName.Split(new char[] { paramsep, paramend });
            if (strarr.GetLength(0) > 1)
            {
                // property name without parameter id
                csPropertyName = strarr[0];
                // id of a parameter
                string strId = strarr[1];
                if (!string.IsNullOrEmpty(strId))
                {
                    bPropId = Convert.ToByte(strId);
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes all properties of the adapter twice, first with the second argument false and
        /// then true, in that order. Adapters that do not implement IWizardPropertyAdapterBase are
        /// ignored.
        /// </summary>
        private void RefreshAdapter(IPropertyAdapter adapter)
        {
            var adapterBase = adapter as IWizardPropertyAdapterBase;
            if (adapterBase == null)
            {
                return;
            }
            adapterBase.Refresh(PropertyChangedReason.All, false, null);
            adapterBase.Refresh(PropertyChangedReason.All, true, null);
        }

        /// <summary>
        /// Follows the "Subnet" link of node and reads NetSubnetId. The result is -1 when node is
        /// null, there is no linked subnet, or the subnet has no ISubnetData.
        /// </summary>
        private long GetSubnetId(ICoreObject node)
        {
            ICoreObject subnetObject = node?.GetLinkedObject("Subnet", GetLinkedObjectsFlags.Arbitrary | GetLinkedObjectsFlags.NoNewConnection);
            var subnetData = subnetObject?.GetAttributeSet(typeof(ISubnetData)) as ISubnetData;
            return subnetData != null ? subnetData.NetSubnetId : -1L;
        }

        /// <summary>
        /// newValue is the numeric protocol type as a string. Example: if the stored
        /// "connectiontype" is TCP and TCP's byte value written invariantly equals newValue,
        /// nothing changes; otherwise the parsed enum value is wrapped in a
        /// WizardListElementProtocol and assigned to the adapter.
        /// </summary>
        private void SetProtocolTypeFromDb(string newValue)
        {
            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }

            IPropertyAdapter adapter = m_Service.BasePropertyContainer["TechFunc.ProtocolType"];
            if (adapter == null)
            {
                return;
            }

            var oldValue = (WizardConnectionType)m_Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
            if (Convert.ToByte(oldValue).ToString(CultureInfo.InvariantCulture) == newValue)
            {
                return;
            }

            // Enum.Parse also accepts enum names, so this second comparison catches a name that
            // matches the current type, which the numeric string check above cannot.
            var connectionType = (WizardConnectionType)Enum.Parse(typeof(WizardConnectionType), newValue);
            if (oldValue == connectionType)
            {
                return;
            }

            var value = new WizardListElementProtocol(connectionType, m_Service);
            adapter.PropertyValue = value;
        }

        /// <summary>
        /// The new value is only checked for being non-empty and is not written. The partner ID
        /// adapter is asked to refresh its value so it rereads it from its own source.
        /// </summary>
        private void SetRemoteIdFromDb(string newValue)
        {
            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }
            var adapter = Service.BasePropertyContainer["TechFunc.ConnectionIDPartner"] as IWizardPropertyAdapterBase;
            if (adapter == null)
            {
                return;
            }
            adapter.Refresh(PropertyChangedReason.PropertyValue, true, null);
        }

        /// <summary>
        /// Unlike the remote case, the local ID is written through Service.SetParam_ID first. The
        /// adapter refresh that follows is skipped when the adapter does not implement
        /// IWizardPropertyAdapterBase, but the value is already set by then.
        /// </summary>
        private void SetLocalIdFromDb(string newValue)
        {
            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }
            IPropertyAdapter adapter = Service.BasePropertyContainer["TechFunc.ID"];
            if (adapter == null)
            {
                return;
            }
            Service.SetParam_ID(newValue);

            var adapterBase = adapter as IWizardPropertyAdapterBase;
            if (adapterBase == null)
            {
                return;
            }
            adapterBase.Refresh(PropertyChangedReason.PropertyValue, true, null);
        }

        /// <summary>
        /// Updates one byte of the local or remote TSAP (ISO on TCP) or port (TCP) for csPartner
        /// "LOCAL" or "REMOTE". Any other partner or protocol finds no adapter and returns. bPropId
        /// is the 1-based position of the byte inside the dot-separated hex value.
        /// </summary>
        private void SetTsapFromDb(string csPartner, string newValue, byte bPropId)
        {
            if (string.IsNullOrEmpty(newValue) ||
                string.IsNullOrEmpty(csPartner))
            {
                return;
            }

            IPropertyAdapter adapter = null;
            // The cast assumes the protocol adapter yields a WizardListElementProtocol, and the
            // branches below read prot without a null check.
            var prot = (WizardListElementProtocol)GetProtocolType(Service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType"));

            if (csPartner == "LOCAL")
            {
                if (prot.WizardConnectionType == WizardConnectionType.ISOonTCP)
                {
                    adapter = Service.BasePropertyContainer["TechFunc.LocalTsapId"];
                }
                if (prot.WizardConnectionType == WizardConnectionType.TCP)
                {
                    adapter = Service.BasePropertyContainer["TechFunc.LocalPort"];
                }
            }
            if (csPartner == "REMOTE")
            {
                if (prot.WizardConnectionType == WizardConnectionType.ISOonTCP)
                {
                    adapter = Service.BasePropertyContainer["TechFunc.RemoteTsapId"];
                }
                if (prot.WizardConnectionType == WizardConnectionType.TCP)
                {
                    adapter = Service.BasePropertyContainer["TechFunc.RemotePort"];
                }
            }

            if (adapter == null)
            {
                return;
            }

            byte value;
            string csProp = string.Empty;

            // Only the hex-decoded byte's source text csProp is used further; value is parsed but
            // not read.
            if (!GetPartPropertyValue(newValue, out csProp, out value))
            {
                return;
            }

            string val = adapter.PropertyValue.ToString();
            string strPart;
            switch (prot.WizardConnectionType)
            {
                case WizardConnectionType.ISOonTCP:
                    // The stored TSAP is changed only when the selected part differs from csProp,
                    // so a repeated identical DB value does not reassign the property.
                    if (GetPartOfHexStr(val, bPropId, out strPart))
                    {
                        if (strPart != csProp)
                        {
                            if (SetPartOfHexStr(csProp, bPropId, ref val))
                            {
                                adapter.PropertyValue = val;
                            }
                        }
                    }
                    break;
                case WizardConnectionType.TCP:
                    // A TCP port is stored as a decimal number. A value without dots is first
                    // turned into a hex string so its parts can be addressed like a TSAP, and
                    // after the edit it is converted back and stored in invariant decimal form.
                    if (val.Length != 0 && !val.Contains("."))
                    {
                        ushort port = Convert.ToUInt16(val);
                        val = WizardStringUtilities.ConvertToHexString(port);
                    }

                    if (GetPartOfHexStr(val, bPropId, out strPart) && strPart != csProp)
                    {
                        if (!SetPartOfHexStr(csProp, bPropId, ref val))
                        {
                            return;
                        }
                        ushort port = 0;
                        if (val.Length != 0)
                        {
                            port = WizardStringUtilities.ConvertHexStringToPortNumber(val);
                        }

                        adapter.PropertyValue = port.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes newValue into the local or remote connection address adapter when the bPropId-th
        /// dot-separated part of the current address (1-based) differs. Example: current "A.B.C",
        /// bPropId 2 and newValue "B" leaves it as is, while newValue "X" replaces the whole
        /// property with "X".
        /// </summary>
        private void SetAddressFromDb(string csPartner, string newValue, byte bPropId)
        {
            if (string.IsNullOrEmpty(newValue) ||
                string.IsNullOrEmpty(csPartner))
            {
                return;
            }

            IPropertyAdapter adapter = null;

            if (csPartner == "LOCAL")
            {
                adapter = Service.BasePropertyContainer["TechFunc.ConnAddressLocal"];
            }
            if (csPartner == "REMOTE")
            {
                adapter = Service.BasePropertyContainer["TechFunc.ConnAddressPartner"];
            }

            if (adapter == null)
            {
                return;
            }

            string val = adapter.PropertyValue.ToString();
            string strFullAddress = newValue;
            string[] strId = val.Split('.');
            if (strId.Length < bPropId)
            {
                return;
            }
            if (strId[bPropId - 1] != strFullAddress)
            {
                adapter.PropertyValue = newValue;
            }
        }

        /// <summary>
        /// Takes the text after the last '#' and parses it as hex. For "A#0F" csPropPart is "0F"
        /// and bPropValue 15. Text with no '#' is parsed whole, and an empty last part leaves 0. It
        /// returns false only for null or empty input.
        /// </summary>
        private static bool GetPartPropertyValue(string csPropertyValue, out string csPropPart, out byte bPropValue)
        {
            csPropPart = string.Empty;
            bPropValue = 0;
            if (string.IsNullOrEmpty(csPropertyValue))
            {
                return false;
            }
            // we use the last part of the full address here (e.g. LocalTsapId: L#12.17#1=15
            const char propIdChar = '#';
            string[] strarr = csPropertyValue.Split(new[] { propIdChar });
            if (strarr.Length != 0)
            {
                csPropPart = strarr[strarr.Length - 1];
            }
            if (csPropPart.Length != 0)
            {
                bPropValue = Convert.ToByte(csPropPart, 16);
            }
            return true;
        }

        /// <summary>
        /// Returns the iPart-th (1-based) '.'-separated piece. For "E0.02.4B" part 2 gives "02",
        /// and part 4 gives "" while still returning true. Null or empty input or iPart &lt;= 0
        /// returns false.
        /// </summary>
        private static bool GetPartOfHexStr(string csFullValue, int iPart, out string csPartValue)
        {
            csPartValue = string.Empty;
            if (string.IsNullOrEmpty(csFullValue) || (iPart <= 0))
            {
                return false;
            }
            string[] strArr = csFullValue.Split(new[] { '.' });
            if (iPart > strArr.Length)
            {
                csPartValue = string.Empty;
                return true;
            }
            csPartValue = strArr[iPart - 1];
            return true;
        }

        /// <summary>
        /// Replaces the iPart-th piece in place, assuming every piece is two characters followed by
        /// a dot.
        /// </summary>
        private static bool SetPartOfHexStr(string csPartValue, int iPart, ref string csFullValue)
        {
            if (string.IsNullOrEmpty(csFullValue) || (iPart <= 0))
            {
                return false;
            }
            string[] strArr = csFullValue.Split(new[] { '.' });
            if (strArr.Length >= iPart)
            {
                //convert part into index within string
                int index = ((iPart - 1) * 2) + iPart - 1;
                string strPart1 = csFullValue.Substring(0, index);
                string strPart2 = csFullValue.Substring(index + 2);
                // Example with "E0.02.4B": part 1 set to "1F" gives "1F.02.4B", and part 2 set to
                // "1F" gives "E0.1F.4B".
                if (strPart1.Length == 0)
                {
                    csFullValue = csPartValue + strPart2;
                    return true;
                }
                // Setting a middle or last part to "00" cuts the string before that part, so part
                // 2 of "E0.02.4B" yields "E0" and the later pieces are dropped.
                if (csPartValue == "00")
                {
                    csFullValue = strPart1.Substring(0, strPart1.Length - 1);
                }
                else
                {
                    csFullValue = strPart1 + csPartValue + strPart2;
                }
            }
            else if (csPartValue != "00")
            {
                csFullValue = csFullValue + '.' + csPartValue;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only DBs of type "TCON_Par" or "TCON_Param" are touched. next_staddr receives the
        /// station address from the block service, and next_staddr_len becomes 0 when its first
        /// byte is 0 and 1 otherwise. The length step reads the value back and casts it to byte[].
        /// </summary>
        protected static void SetNextStationAddr(ITService service, IWizardDataObject dataObject, bool local)
        {
            if (dataObject == null)
            {
                return;
            }

            string dbType = WizardBlockUtilities.GetDbType(dataObject.CoreObject);
            if ((dbType != "TCON_Par") && (dbType != "TCON_Param"))
            {
                return;
            }

            dataObject.SetValue("next_staddr", service.BlockService.GetStationAddress(local));
            dataObject.SetValue("next_staddr_len", ((byte[])dataObject.GetValue("next_staddr"))[0] == 0 ? (int)0 : 1);
        }
        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Passing !m_Disposed makes a second Dispose call hit the early return, so
            // unregistering runs once.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        protected void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            m_Disposed = true;
            // Unregistering runs before m_Service is cleared; once disposed, Service-based methods
            // in this class no longer have a service to use.
            UnregisterTOBObjects();
            m_CurrentCreateUdtName = null;
            LocalInterface = null;
            RemoteInterface = null;
            m_Service = null;
        }

        #endregion

        /// <summary>
        /// Returns null for every adapter.
        /// </summary>
        public object GetConnectionStorageLabel(IWizardPropertyAdapterBase adapter)
        {
            return null;
        }

        /// <summary>
        /// Only ITService requests are answered, with the current Service, which is null after
        /// disposal. Every other type yields null.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(ITService))
            {
                return Service;
            }
            return null;
        }
    }
}
