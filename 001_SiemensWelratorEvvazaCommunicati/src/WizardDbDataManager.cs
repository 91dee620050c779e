/*
 * Connects the wizard's data-layer items to the parameters of a connection-description data block.
 * The constructor reads the block's subtype string, builds the matching DbDataItems layout and
 * binds each of its items to a GetValue/SetValue pair in this class. For global blocks it also
 * adds two address items. Every accessor converts between wizard values and the stored parameter
 * text through typed read/write helpers built on GetCurrentValue and SetCurrentValue, which pick a
 * standard-block lookup, a global-block member edit or a command-processor call. The Taddr methods
 * copy the partner's address and port from property adapters into the REM_IP_ADDR and REM_PORT_NR
 * items of global UDP blocks.
 */
using System;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Text;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.Evvaza.Communications._Delegates;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications._Constants;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.UCWizard;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Data manager that is used for Data Blocks (DB)
    /// </summary>
    /// 

    internal class WizardDbDataManager : IWizardDbDataManager
    {
        /// <summary>
        /// Number stored in 'connectiontype' when the subtype is TCON_Configured; the chosen wizard
        /// type is not converted in that case.
        /// </summary>
        private const byte ConnectionTypeNumericConfiguredConn = 254;
        /// <summary>
        /// Same number that IsDbConnTypeUdp compares the stored connection type against when it
        /// decides a block is UDP.
        /// </summary>
        private const byte ConnectionTypeNumericUdp = 19;
        /// <summary>
        /// Parameter text compared case-insensitively by GetValueActiveEstablished and written by
        /// SetValueActiveEstablished.
        /// </summary>
        private const string ParValueTrue = "true";
        private const string ParValueFalse = "false";
        /// <summary>
        /// Prefix that turns a hex octet string such as "C0" into the byte literal "B#16#C0", which
        /// selector and TSAP writes store.
        /// </summary>
        private const string HexBytePrefix = "B#16#";
        /// <summary>
        /// Literal written into TSAP and port array slots that lie past the written octets, up to
        /// index 15.
        /// </summary>
        private const string HexCodeNullByte = "B#16#00";

        /// <summary>
        /// Supplies the DlcManager from which SetCurrentValue loads the command processor for
        /// standard (non-global) blocks.
        /// </summary>
        private readonly IWorkingContext m_WorkingContext;
        /// <summary>
        /// Set in the constructor from SubType; it keeps its default value if SubType matches none
        /// of the five handled names.
        /// </summary>
        private readonly WizardDbType m_WizardDbType;
        /// <summary>
        /// Service facade for the connector, property adapters, remote target and global-block
        /// edits. It is assigned only at the end of the constructor, after the items are bound.
        /// </summary>
        private readonly ITService m_Service;
        /// <summary>
        /// Converts between wizard connection types and stored numbers or names. The typesafe
        /// variant is chosen when DbData reports IsTypeSafeDb.
        /// </summary>
        private readonly IWizardTypeConverterConnectionType m_TypeConverterConnectionType;
        /// <summary>
        /// Ignores the item and reads the 'id' parameter as an unsigned 16-bit number; text that
        /// cannot be parsed or lies outside the ushort range gives 0.
        /// </summary>
        internal object GetValueId(DataLayerItem value)
        {
            return ReadUIntFromDataSource("id");
        }

        internal void SetValueId(DataLayerItem value)
        {
            // A null ItemSetValue converts to 0. Values outside 0 to 65535, or text that is not a
            // number, make Convert.ToUInt16 throw before anything is written.
            var id = Convert.ToUInt16(value.ItemSetValue);
            WriteUIntToDataSource("id", id);
        }
        /// <summary>
        /// Reads InterfaceID with the same ushort parsing as GetValueId, so unreadable content
        /// comes back as 0.
        /// </summary>
        internal object GetValueInterfaceId(DataLayerItem value)
        {
            return ReadUIntFromDataSource("InterfaceID");
        }

        internal void SetValueInterfaceId(DataLayerItem value)
        {
            var interfaceId = Convert.ToUInt16(value.ItemSetValue);
            WriteUIntToDataSource("InterfaceID", interfaceId);
        }

        /// <summary>
        /// Checks both parameter spellings, 'connection_type' and then 'connectiontype'. Unreadable
        /// or missing values parse to 0 and so count as not UDP.
        /// </summary>
        private bool IsDbConnTypeUdp()
        {
            if (ReadUsIntFromDataSource("connection_type", -1) == 19)
            {
                return true;
            }

            return ReadUsIntFromDataSource("connectiontype", -1) == 19;
        }

        /// <summary>
        /// Subtypes other than TCON_Configured convert the stored number straight away.
        /// TCON_Configured instead resolves its configured connection point and converts that
        /// point's name. Unknown is returned whenever the item, the cast, the point or its name
        /// version is missing.
        /// </summary>
        internal object GetValueConnectionType(DataLayerItem value)
        {
            if (value == null)
            {
                return WizardConnectionType.Unknown;
            }

            // The parameter is read under the item's own name, so one getter serves whichever item
            // it is bound to.
            var inputDbConnType = ReadUsIntFromDataSource(value.ItemName, -1);

            if (SubType != "TCON_Configured")
            {
                return m_TypeConverterConnectionType.ConvertToBlType(inputDbConnType);
            }

            // The cast confirms that DbData was built as the TCON_Configured layout; any other
            // layout yields Unknown.
            var dbTconConfigured = DbData as TCON_Configured;
            if (dbTconConfigured == null)
            {
                return WizardConnectionType.Unknown;
            }

            IConnInfo connPoint = null;
            // If the data object has no connection point yet, it is looked up from the local
            // target's configuration object and the local connection id. It is then stored on the
            // data object, so later calls take the else branch.
            if (DataObject.ConnPoint == null)
            {
                // Only a UcPropertyAdapterHandler provides GetConnectionIdLocal and
                // GetConfiguredConn. With any other handler connPoint stays null and the result is
                // Unknown.
                var handler = m_Service.ConnectorService.PropertyAdapterHandler as UcPropertyAdapterHandler;
                if (handler != null)
                {
                    // note that ConnPoint in DataObject should have been set, but is not.
                    var hwObject = m_Service.EvvazaBasicsFacade.GetConfigObject(m_Service.EditorSupport.DataContainer.LocalTarget);
                    var adapter = m_Service.GetDictionaryPropertyAdapter("TechFunc.ID");

                    var connectionIdLocalStr = handler.GetConnectionIdLocal(adapter);

                    // A null or empty id string becomes 0. A non-numeric string makes
                    // Convert.ToInt64 throw.
                    long connectionIdLocal = string.IsNullOrEmpty(connectionIdLocalStr) ? 0 : Convert.ToInt64(connectionIdLocalStr);

                    connPoint = handler.GetConfiguredConn(hwObject.ConfigObject, connectionIdLocal, false);
                    if (connPoint != null)
                    {
                        this.DataObject.SetConfiguredConnPoint(connPoint);
                    }
                }
            }
            else
            {
                connPoint = DataObject.GetConnInfo();
            }

            if (connPoint == null)
            {
                return WizardConnectionType.Unknown;
            }

            // A configured connection is converted through its name string rather than through a
            // stored number.
            return connPoint.ConnNameVersion == null ? WizardConnectionType.Unknown : m_TypeConverterConnectionType.ConvertToBlType(connPoint.ConnNameVersion.Name);
        }

        /// <summary>
        /// A null item, a null value or Unknown writes nothing. Any other value must unbox to
        /// WizardConnectionType, or the cast throws.
        /// </summary>
        internal void SetValueConnectionType(DataLayerItem value)
        {
            if (value == null)
            {
                return;
            }

            var blConnType = WizardConnectionType.Unknown;
            if (value.ItemSetValue != null)
            {
                blConnType = (WizardConnectionType)value.ItemSetValue;
            }

            if (blConnType == WizardConnectionType.Unknown)
            {
                return;
            }

            // TCON_Configured always stores the fixed configured-connection number in
            // 'connectiontype', whatever type was chosen, and skips the converter.
            if (SubType == "TCON_Configured")
            {
                WriteUsIntToDataSource("connectiontype", -1, ConnectionTypeNumericConfiguredConn);
                return;
            }

            // The converter's result is kept in the enum variable and written as a byte under the
            // item's own name.
            blConnType = m_TypeConverterConnectionType.ConvertToDbType(blConnType);
            WriteUsIntToDataSource(value.ItemName, -1, (byte)blConnType);
        }

        /// <summary>
        /// Maps stored "true" to 0 and "false" to 1, ignoring case. Anything else, including empty
        /// text from a deleted block, also yields 0. For example, "FALSE" gives 1 and "yes" gives
        /// 0.
        /// </summary>
        internal object GetValueActiveEstablished(DataLayerItem value)
        {
            var pName = "active_est";
            // TCON_Par, TCON_Param and unmatched subtypes keep the name 'active_est'. The listed
            // subtypes use 'activeestablished'.
            if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC" || SubType == "TCON_Configured")
            {
                pName = "activeestablished";
            }

            string booleanValue = GetCurrentValue(pName);
            if (String.Compare(booleanValue, ParValueTrue, true, CultureInfo.InvariantCulture) == 0)
            {
                return 0; // Active
            }

            return String.Compare(booleanValue, ParValueFalse, true, CultureInfo.InvariantCulture) == 0 ? 1 : 0;
        }

        /// <summary>
        /// For UDP blocks the parameter is forced to "false" whatever is requested. Otherwise 1
        /// writes "false", and 0 or any other number writes "true".
        /// </summary>
        internal void SetValueActiveEstablished(DataLayerItem value)
        {
            var pName = "active_est";
            if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC")
            {
                pName = "activeestablished";
            }

            if (IsDbConnTypeUdp())
            {
                SetCurrentValue(pName, -1, ParValueFalse);
                return;
            }

            // Convert.ToInt32 throws for text that is not a number. A null value converts to 0 and
            // so writes "true".
            var active = Convert.ToInt32(value.ItemSetValue);
            switch (active)
            {
                case 0:
                    SetCurrentValue(pName, -1, ParValueTrue);
                    break;
                case 1:
                    SetCurrentValue(pName, -1, ParValueFalse);
                    break;
                default:
                    SetCurrentValue(pName, -1, ParValueTrue);
                    break;
            }
        }

        /// <summary>
        /// Reads the four ADDR children of 'remoteaddress' and formats them as a dotted address. A
        /// null item or an empty item name returns null.
        /// </summary>
        internal object GetValueRemoteAddress(DataLayerItem value)
        {
            var connectedTargetType = m_Service.RemoteTarget.TargetType;
            if (value == null)
            {
                return null;
            }

            if (value.ItemName.Length == 0)
            {
                return null;
            }

            string output;
            if (connectedTargetType == WizardControllerTargetType.Specific)
            {
                output = WizardAddressUtilitiesIp.ConvertToString(ReadByteChildArrayFromDataSource("remoteaddress", "ADDR", -1, 4));
            }
            else
            {
                output = WizardAddressUtilitiesIp.ConvertToString(ReadByteChildArrayFromDataSource("remoteaddress", "ADDR", -1, 4));
                if (output == "0.0.0.0")
                {
                    output = string.Empty;
                }
            }

            return output;
        }

        internal void SetValueRemoteAddress(DataLayerItem value)
        {
            // The item's value may be a dotted string or a byte array. A string is converted and
            // stored back into ItemSetValue, so the item holds bytes after the call.
            var ipValue = value.ItemSetValue as string;
            // rem address is given by string
            if (ipValue != null)
            {
                value.ItemSetValue = WizardAddressUtilitiesIp.ConvertToByteArray(ipValue);
            }
            // IP layouts store the bytes as ADDR children of 'remoteaddress'; other layouts store
            // them as the 'rem_staddr' array.
            if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC")
            {
                WriteByteChildArrayToDataSource("remoteaddress", "ADDR", (byte[])value.ItemSetValue);
            }
            else
            {
                WriteUsIntArrayToDataSource("rem_staddr", (byte[])value.ItemSetValue);
            }

            // The length is 4 when any byte is nonzero and 0 otherwise. For example, {10,0,0,1}
            // writes 4 and {0,0,0,0} writes 0 to 'rem_staddr_len'.
            var ipAddr = Array.FindIndex((byte[])value.ItemSetValue, x => x != 0) >= 0 ? 4 : 0;
            WriteUsIntToDataSource("rem_staddr_len", -1, (byte)ipAddr);
        }

        /// <summary>
        /// Reads TSelLength octets from the item's TSel child array and formats them as
        /// dot-separated two-digit uppercase hex. For example, length 3 with bytes 1, 171, 16 gives
        /// "01.AB.10". An empty item name returns "0".
        /// </summary>
        internal object GetValueRemoteSelector(DataLayerItem value)
        {
            ushort tSelLength = 0;
            var pName = value.ItemName;
            if (pName.Length == 0)
            {
                return tSelLength.ToString(CultureInfo.InvariantCulture);
            }

            tSelLength = ReadChildUIntFromDataSource(pName, "TSelLength");

            // A stored length of 0, or text that cannot be parsed and so reads as 0, falls back to
            // 12 octets.
            if (tSelLength <= 0)
            {
                tSelLength = 12;
            }

            var tselBytes = new byte[32];
            // A capacity of 47 fits 16 octets: 16 pairs of hex digits plus 15 dots.
            var sb = new StringBuilder(47);
            for (var i = 0; i < tSelLength; i++)
            {
                tselBytes[i] = ReadChildByteFromDataSource(pName, "TSel", -1, i);
                if (sb.Length > 0)
                {
                    sb.Append('.');
                }

                sb.Append($"{tselBytes[i]:X2}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Local and remote selectors share one reader; the bound item's name picks which parameter
        /// is read.
        /// </summary>
        internal object GetValueLocalSelector(DataLayerItem value)
        {
            return GetValueRemoteSelector(value);
        }

        internal void SetValueRemoteSelector(DataLayerItem value)
        {
            // Routed to the local setter, which writes under value.ItemName, so the bound item
            // decides the parameter.
            SetValueLocalSelector(value);
        }

        /// <summary>
        /// Writes a dotted hex string into the item's TSel children and then stores the octet count
        /// as TSelLength. For example, "AB.CD" sets TSel[0]="B#16#AB" and TSel[1]="B#16#CD", writes
        /// "B#16#0" into slots 2 to 31, and sets TSelLength to 2.
        /// </summary>
        internal void SetValueLocalSelector(DataLayerItem value)
        {
            if (value?.ItemSetValue == null)
            {
                return;
            }

            var valueStr = value.ItemSetValue.ToString();
            var octets = valueStr.Split('.');
            // Text without a dot is ignored, so a single octet cannot be written this way. Text
            // with more than 16 octets is also ignored and leaves the stored selector unchanged.
            if (!valueStr.Contains(".") || octets.Length < 0 || octets.Length > 16)
            {
                return;
            }

            var numOfChildren = Convert.ToUInt16(octets.Length);

            for (var i = 0; i < 32; i++)
            {
                // Each of the 32 slots is written: slots below the octet count get the prefixed
                // octet text, and every later slot gets "B#16#0".
                var octData = i < numOfChildren ? HexBytePrefix + octets[i] : "B#16#0";
                SetCurrentValue(value.ItemName, "TSel", -1, i, octData);
            }

            // The length is written last; WriteChildUIntToDataSource skips the write when the
            // stored length already matches.
            WriteChildUIntToDataSource(value.ItemName, "TSelLength", numOfChildren);
        }

        /// <summary>
        /// DB and TCON_IP_v4 return the 'remoteport' number as decimal text. TCON_IP_RFC formats
        /// the octets of 'localtselector' as dotted hex. Every other subtype takes its octet count
        /// from 'Dummy' and formats up to 16 'LocalPort' entries.
        /// </summary>
        internal object GetValueRemotePort(DataLayerItem value)
        {
            switch (SubType)
            {
                case "DB":
                case "TCON_IP_v4":
                    {
                        var rPort = ReadUIntFromDataSource("remoteport");
                        return rPort.ToString(CultureInfo.InvariantCulture);
                    }

                case "TCON_IP_RFC":
                    {
                        ushort tSelLength = 0;
                        const string localTsel = "localtselector";
                        if (localTsel.Length == 0)
                        {
                            return tSelLength.ToString(CultureInfo.InvariantCulture);
                        }

                        tSelLength = ReadChildUIntFromDataSource(localTsel, "TSelLength");

                        if (tSelLength <= 0)
                        {
                            tSelLength = 12;
                        }

                        var tselBytes = new byte[32];
                        var sb = new StringBuilder(47);
                        for (var i = 0; i < tSelLength; i++)
                        {
                            tselBytes[i] = ReadChildByteFromDataSource(localTsel, "TSel", -1, i);
                            if (sb.Length > 0)
                            {
                                sb.Append('.');
                            }

                            sb.Append($"{tselBytes[i]:X2}");
                        }

                        return sb.ToString();
                    }

                default:
                    // A count of 0, which includes text that cannot be parsed, returns empty text.
                    // Counts above 16 are capped at 16.
                    var tSel = ReadUsIntFromDataSource("Dummy", -1);
                    if (tSel == 0)
                    {
                        // TSEL_LEN is 0
                        return string.Empty;
                    }

                    if (tSel > 16)
                    {
                        tSel = 16;
                    }

                    var octet = new byte[tSel];

                    for (var i = 0; i < tSel; i++)
                    {
                        // Empty entries are skipped and stay 0 in the output. The first entry that
                        // IECPLNumberToInt rejects stops the loop, so it and all later octets
                        // print as "00".
                        var locPort = GetCurrentValue("LocalPort", i);
                        if (string.IsNullOrEmpty(locPort))
                        {
                            continue;
                        }

                        if (!WizardStringUtilities.IECPLNumberToInt(locPort, out var parsedValue))
                        {
                            break;
                        }

                        // The parsed int is cast to byte, so only its low 8 bits are kept.
                        octet[i] = (byte)parsedValue;
                    }

                    var sbRemco = new StringBuilder(47);
                    for (var i = 0; i < tSel; i++)
                    {
                        if (sbRemco.Length > 0)
                        {
                            sbRemco.Append('.');
                        }

                        sbRemco.Append($"{octet[i]:X2}");
                    }

                    return sbRemco.ToString();
            }
        }

        /// <summary>
        /// Writes a port number or a selector depending on the subtype. Empty text, and subtypes
        /// outside the switch, fall through to the tail: a short-typed item writes 0 to
        /// 'remoteport', and any other item fills 'RemotePort' slots 0 to 15 with the null-byte
        /// literal.
        /// </summary>
        internal void SetValueRemotePort(DataLayerItem value)
        {
            const int tselLength = 0;
            if (value.ItemSetValue == null)
            {
                return;
            }

            // ToString lets numeric values as well as strings reach the parsing below.
            var port = value.ItemSetValue.ToString();

            if (port.Length != 0)
            {
                switch (SubType)
                {
                    case "DB":
                    case "TCON_IP_v4":
                        DataObject.GetValue<WizardConnectionType>("connectiontype");
                        // Plain text is parsed as a decimal number and dotted text as hex octets.
                        // For example, "2000" gives 2000. Non-numeric plain text makes
                        // Convert.ToUInt16 throw.
                        var pNum = !port.Contains(".") ?
                            Convert.ToUInt16(port) :
                            WizardStringUtilities.ConvertHexStringToPortNumber(port);
                        // If the result is 0 and the input was not exactly "0", the settings
                        // service's default port for the local target is used instead. That
                        // default may be dotted hex, so it goes through the same two-way parse.
                        if (pNum == 0)
                        {
                            if (port != "0")
                            {
                                port = m_Service.SettingsService.DefaultPortHex(m_Service.EditorSupport.DataContainer.LocalTarget, null);
                            }

                            pNum = port.Contains(".") ?
                                WizardStringUtilities.ConvertHexStringToPortNumber(port) :
                                Convert.ToUInt16(port);
                        }

                        // WriteUIntToDataSource also rewrites the parameter when both the old and
                        // the new value are 0.
                        WriteUIntToDataSource("RemotePort", pNum);
                        return;

                    case "TCON_IP_RFC":
                        const string remoteTsel = "remotetselector";
                        if (remoteTsel.Length == 0)
                        {
                            return;
                        }

                        // Dotted hex goes to 'remotetselector': the length first, then one
                        // prefixed literal per octet. Unlike SetValueLocalSelector, slots past the
                        // octet count keep their previous content.
                        var remcoArray = port.Split('.');
                        if (!port.Contains(".") || remcoArray.Length < 0 || remcoArray.Length > 16)
                        {
                            return;
                        }
                        else
                        {
                            var portLength = remcoArray.Length;
                            WriteChildUIntToDataSource(remoteTsel, "TSelLength", (ushort)portLength);
                            for (var i = 0; i < remcoArray.Length; i++)
                            {
                                var octetValue = HexBytePrefix + remcoArray[i];
                                SetCurrentValue(remoteTsel, "TSel", -1, i, octetValue);
                            }
                        }

                        return;
                }
            }

            if (value.ItemType == typeof(short))
            {
                WriteUIntToDataSource("remoteport", 0);
                return;
            }

            // tselLength is the constant 0, so all 16 slots, 0 to 15, receive the null-byte
            // literal.
            for (var i = tselLength; i < 16; i++)
            {
                SetCurrentValue("RemotePort", i, HexCodeNullByte);
            }
        }

        /// <summary>
        /// Same three-way split as GetValueRemotePort: a decimal 'localport', the hex octets of
        /// 'localtselector' for TCON_IP_RFC, or up to 16 'LocalPort' entries counted by 'Dummy' for
        /// other subtypes.
        /// </summary>
        internal object GetValueLocalPort(DataLayerItem value)
        {
            switch (this.SubType)
            {
                case "DB":
                case "TCON_IP_v4":
                    {
                        var locPort = ReadUIntFromDataSource("localport");
                        return locPort.ToString(CultureInfo.InvariantCulture);
                    }

                case "TCON_IP_RFC":
                    {
                        ushort tSelLength = 0;
                        const string localTsel = "localtselector";
                        if (localTsel.Length == 0)
                        {
                            return tSelLength.ToString(CultureInfo.InvariantCulture);
                        }

                        // A length of 0 or text that cannot be parsed falls back to 12 octets. The
                        // bytes are read in one pass and formatted in a second.
                        tSelLength = this.ReadChildUIntFromDataSource(localTsel, "TSelLength");

                        if (tSelLength <= 0)
                        {
                            tSelLength = 12;
                        }

                        var tselBytes = new byte[32];
                        for (var i = 0; i < tSelLength; i++)
                        {
                            tselBytes[i] = ReadChildByteFromDataSource(localTsel, "TSel", -1, i);
                        }

                        var sb = new StringBuilder(47);
                        for (var i = 0; i < tSelLength; i++)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append('.');
                            }

                            sb.Append($"{tselBytes[i]:X2}");
                        }

                        return sb.ToString();
                    }

                default:
                    // A count of 0 returns empty text and counts above 16 are capped. Empty
                    // entries stay 0, and the first entry that cannot be parsed ends the read.
                    var tSel = this.ReadUsIntFromDataSource("Dummy", -1);
                    if (tSel == 0)
                    {
                        // TSEL_LEN is 0
                        return string.Empty;
                    }

                    if (tSel > 16)
                    {
                        tSel = 16;
                    }

                    var locPorts = new byte[tSel];

                    for (var i = 0; i < tSel; i++)
                    {
                        var locPort = GetCurrentValue("LocalPort", i);
                        if (string.IsNullOrEmpty(locPort))
                        {
                            continue;
                        }

                        if (!WizardStringUtilities.IECPLNumberToInt(locPort, out var parsedValue))
                        {
                            break;
                        }

                        locPorts[i] = (byte)parsedValue;
                    }

                    var sbLocco = new StringBuilder(47);
                    for (var i = 0; i < tSel; i++)
                    {
                        if (sbLocco.Length > 0)
                        {
                            sbLocco.Append('.');
                        }

                        sbLocco.Append($"{locPorts[i]:X2}");
                    }

                    return sbLocco.ToString();
            }
        }

        /// <summary>
        /// Mirrors SetValueRemotePort for the local side. The direct string cast here makes a value
        /// that is not a string throw InvalidCastException instead of being converted.
        /// </summary>
        internal void SetValueLocalPort(DataLayerItem value)
        {
            const int tselLength = 0;
            if (value.ItemSetValue == null)
            {
                return;
            }

            var port = (string)value.ItemSetValue;

            if (port.Length != 0)
            {
                switch (this.SubType)
                {
                    case "DB":
                    case "TCON_IP_v4":
                        {
                            var pNum = !port.Contains(".") ?
                                Convert.ToUInt16(port) :
                                WizardStringUtilities.ConvertHexStringToPortNumber(port);
                            // pNum is 0 and differs from its own text exactly when the input was
                            // not "0". For example, "0" keeps port 0, while a dotted input that
                            // converts to 0 takes the default port.
                            if (pNum == 0 && pNum.ToString(CultureInfo.InvariantCulture) != port)
                            {
                                port = m_Service.SettingsService.DefaultPortHex(m_Service.EditorSupport.DataContainer.LocalTarget, null);
                                pNum = port.Contains(".") ?
                                    WizardStringUtilities.ConvertHexStringToPortNumber(port) :
                                    Convert.ToUInt16(port);
                            }

                            WriteUIntToDataSource("localport", pNum);
                            return;
                        }

                    case "TCON_IP_RFC":
                        {
                            const string localTsel = "localtselector";
                            if (localTsel.Length == 0)
                            {
                                return;
                            }

                            // Dotted hex is written to 'localtselector' as a length followed by
                            // prefixed octets. Text without a dot, or with more than 16 octets,
                            // writes nothing.
                            var locoArray = port.Split('.');
                            if (!port.Contains("."))
                            {
                                return;
                            }
                            else
                            {
                                if (locoArray.Length < 0 || locoArray.Length > 16)
                                {
                                    return;
                                }

                                var tselLengh = locoArray.Length;
                                WriteChildUIntToDataSource(localTsel, "TSelLength", (ushort)tselLengh);
                                for (var i = 0; i < locoArray.Length; i++)
                                {
                                    var octetValue = HexBytePrefix + locoArray[i];
                                    SetCurrentValue(localTsel, "TSel", -1, i, octetValue);
                                }
                            }

                            return;
                        }
                }
            }

            // The tail is reached by empty text or by subtypes outside the switch. A short-typed
            // item zeroes 'localport', and any other item nulls 'LocalPort' slots 0 to 15.
            if (value.ItemType == typeof(short))
            {
                WriteUIntToDataSource("localport", 0);
                return;
            }

            for (var i = tselLength; i < 16; i++)
            {
                SetCurrentValue("LocalPort", i, HexCodeNullByte);
            }
        }

        /// <summary>
        /// Only a getter is bound to TechFunc.ConfigurationMode, so that item always reads null and
        /// has no setter here.
        /// </summary>
        internal object GetValueConfigurationMode(DataLayerItem value)
        {
            // not needed in WCB 
            return null;
        }

        /// <summary>
        /// Read as a ushort with IEC parsing; values outside 0 to 65535 read as 0.
        /// </summary>
        internal object GetValueBlockLength(DataLayerItem value)
        {
            return ReadUIntFromDataSource("block_length");
        }

        internal void SetValueBlockLength(DataLayerItem value)
        {
            // Convert.ToUInt16 throws for values outside the ushort range or for text that is not
            // a number, and nothing is written.
            var blockLength = Convert.ToUInt16(value.ItemSetValue);
            WriteUIntToDataSource("block_length", blockLength);
        }

        /// <summary>
        /// This getter and the six pairs below each read or write one USInt parameter through
        /// GetValueByte and SetValueByte. The getters return a boxed byte.
        /// </summary>
        internal object GetValueLocalDeviceId(DataLayerItem value)
        {
            return GetValueByte("local_device_id");
        }

        internal void SetValueLocalDeviceId(DataLayerItem value)
        {
            SetValueByte(value, "local_device_id");
        }

        internal object GetValueLocalTsapIdLen(DataLayerItem value)
        {
            return GetValueByte("local_tsap_id_len");
        }

        internal void SetValueLocalTsapIdLen(DataLayerItem value)
        {
            SetValueByte(value, "local_tsap_id_len");
        }

        internal object GetValueRemoteTsapIdLen(DataLayerItem value)
        {
            return GetValueByte("rem_tsap_id_len");
        }

        internal void SetValueRemoteTsapIdLen(DataLayerItem value)
        {
            SetValueByte(value, "rem_tsap_id_len");
        }

        internal object GetValueRemoteSubnetIdLen(DataLayerItem value)
        {
            return GetValueByte("rem_subnet_id_len");
        }

        internal void SetValueRemoteSubnetIdLen(DataLayerItem value)
        {
            SetValueByte(value, "rem_subnet_id_len");
        }

        internal object GetValueRemoteStationAddressLen(DataLayerItem value)
        {
            return GetValueByte("rem_staddr_len");
        }

        internal void SetValueRemoteStationAddressLen(DataLayerItem value)
        {
            SetValueByte(value, "rem_staddr_len");
        }

        internal object GetValueNextStationAddressLen(DataLayerItem value)
        {
            return GetValueByte("next_staddr_len");
        }

        internal void SetValueNextStationAddressLen(DataLayerItem value)
        {
            SetValueByte(value, "next_staddr_len");
        }

        /// <summary>
        /// Delegates to read_tsap_id. The length parameter is used only by the TCON_Par/TCON_Param
        /// branch; the other layouts ignore it.
        /// </summary>
        internal object GetValueLocalTsapId(DataLayerItem value)
        {
            return read_tsap_id("local_tsap_id", "local_tsap_id_len");
        }

        internal void SetValueLocalTsapId(DataLayerItem value)
        {
            // A value that is not a string makes the direct cast throw.
            write_tsap_id("local_tsap_id", (string)value.ItemSetValue);
        }

        /// <summary>
        /// Same subtype handling as GetValueLocalTsapId, applied to the remote TSAP parameters.
        /// </summary>
        internal object GetValueRemoteTsapId(DataLayerItem value)
        {
            return read_tsap_id("rem_tsap_id", "rem_tsap_id_len");
        }

        internal void SetValueRemoteTsapId(DataLayerItem value)
        {
            write_tsap_id("rem_tsap_id", (string)value.ItemSetValue);
        }

        /// <summary>
        /// UDP blocks always report six zero bytes, whatever is stored.
        /// </summary>
        internal object GetValueRemoteSubnetId(DataLayerItem value)
        {
            if (IsDbConnTypeUdp())
            {
                return new byte[6];
            }
            return ReadUsIntArrayFromDataSource("rem_subnet_id", 6);
        }

        /// <summary>
        /// UDP blocks clear the six bytes instead of storing the given array. In both branches
        /// 'rem_subnet_id_len' is written as 0.
        /// </summary>
        internal void SetValueRemoteSubnetId(DataLayerItem value)
        {
            if (IsDbConnTypeUdp())
            {
                WriteUsIntArrayToDataSource("rem_subnet_id", new byte[6]);
                WriteUsIntToDataSource("rem_subnet_id_len", -1, 0);
                return;
            }
            // The given array is written entry by entry, and only as many entries as the array
            // holds are touched.
            WriteUsIntArrayToDataSource("rem_subnet_id", (byte[])value.ItemSetValue);
            WriteUsIntToDataSource("rem_subnet_id_len", -1, 0);
        }

        /// <summary>
        /// IP layouts read the four ADDR children of 'remoteaddress'; other layouts read six bytes
        /// of 'rem_staddr'.
        /// </summary>
        internal object GetValueRemoteStationAddress(DataLayerItem value)
        {
            if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC")
            {
                return ReadByteChildArrayFromDataSource("remoteaddress", "ADDR", -1, 4);
            }
            return ReadUsIntArrayFromDataSource("rem_staddr", 6);
        }

        internal void SetValueRemoteStationAddress(DataLayerItem value)
        {
            if (value == null)
            {
                return;
            }

            // A value whose text is empty is replaced by six zero bytes before any type check. A
            // dotted string is then converted to bytes in place.
            if (string.IsNullOrEmpty(value.ItemSetValue.ToString()))
            {
                value.ItemSetValue = new byte[6];
            }

            var ipValue = value.ItemSetValue as string;
            // rem address is given by string
            if (ipValue != null)
            {
                value.ItemSetValue = WizardAddressUtilitiesIp.ConvertToByteArray(ipValue);
            }

            // UDP connections on a global block whose remote target is neither multicast nor
            // broadcast have their stored address cleared rather than set from the given value. In
            // the non-IP layout the length is also set to 0.
            if (IsDbConnTypeUdp() && IsGlobalDb && m_Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast &&
                m_Service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast)
            {
                if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC")
                {
                    var byteArr = new byte[4];
                    WriteByteChildArrayToDataSource("remoteaddress", "ADDR", byteArr);
                }
                else
                {
                    WriteUsIntArrayToDataSource("rem_staddr", new byte[6]);
                    WriteUsIntToDataSource("rem_staddr_len", -1, 0);
                }
            }
            else
            {
                if (SubType == "DB" || SubType == "TCON_IP_v4" || SubType == "TCON_IP_RFC")
                {
                    WriteByteChildArrayToDataSource("remoteaddress", "ADDR", (byte[])value.ItemSetValue);
                }
                else
                {
                    WriteUsIntArrayToDataSource("rem_staddr", (byte[])value.ItemSetValue);
                }

                // The length is 4 if any byte is nonzero and 0 otherwise, as in
                // SetValueRemoteAddress. For example, {0,0,0,0,0,0} stores length 0.
                var ipAddr = Array.FindIndex((byte[])value.ItemSetValue, x => x != 0) >= 0 ? 4 : 0;
                WriteUsIntToDataSource("rem_staddr_len", -1, (byte)ipAddr);
            }
        }

        internal object GetValueNextStationAddress(DataLayerItem value)
        {                          
            // Six bytes are read with IEC parsing; entries that cannot be parsed read as 0.
            return ReadByteArrayFromDataSource("next_staddr", 6);
        }

        internal void SetValueNextStationAddress(DataLayerItem value)
        {
            if (value == null)
            {
                return;
            }
            // The length is 1 when the first byte is nonzero and 0 otherwise. For example,
            // {2,0,0,0,0,0} gives 1, while {0,5,0,0,0,0} gives 0.
            byte nextStAddrLen = 0;
            var next_staddr = (byte[])value.ItemSetValue;
            if (next_staddr != null && next_staddr.Length != 0 && next_staddr[0] != 0)
            {
                nextStAddrLen = 1;
            }    
            // For UDP the bytes are copied into a six-byte buffer, so a null input stores six
            // zeros and a shorter input is zero-padded. An input longer than six bytes makes
            // CopyTo throw.
            if (IsDbConnTypeUdp())
            {
                var empty = new byte[6];
                if (next_staddr != null)
                {
                    next_staddr.CopyTo(empty, 0);
                }

                WriteByteArrayToDataSource("next_staddr", empty);
                WriteUsIntToDataSource("next_staddr_len", -1, nextStAddrLen);
                return;
            }
            // Outside UDP the array is written as given, each byte as a prefixed hex literal
            // through WriteByteArrayToDataSource.
            WriteByteArrayToDataSource("next_staddr", (byte[])value.ItemSetValue);
            WriteUsIntToDataSource("next_staddr_len", -1, nextStAddrLen);
        }

        internal object GetValueAddrAddress(DataLayerItem value)
        {
            var ipOctets = new string[4];
            for (var i = 0; i < 4; i++)
            {
                ipOctets[i] = GetCurrentValue("REM_IP_ADDR", i);
            }
            var remIpAddr = String.Join(".", ipOctets);
            return remIpAddr;
        }

        /// <summary>
        /// Empty or null input writes four empty strings, clearing every octet. Each octet index is
        /// passed as the child array index, which on global blocks reaches SetCurrentMemberValue as
        /// ExtendedValue2.
        /// </summary>
        internal void SetValueAddrAddress(DataLayerItem value)
        {
            var ipValue = value.ItemSetValue as string;
            IEnumerable<string> octets;
            if (!string.IsNullOrEmpty(ipValue))
            {
                octets = WizardAddressUtilitiesIp.ConvertToStringArray(ipValue);
            }
            else
            {
                IEnumerable<string> tmpOcts = new[] { string.Empty, string.Empty, string.Empty, string.Empty };
                octets = tmpOcts;
            }

            var i = 0;
            foreach (var octet in octets)
            {
                SetCurrentValue("REM_IP_ADDR", string.Empty, -1, i++, octet);
            }
        }

        internal object GetValueAddrPort(DataLayerItem value)
        {
            // Returns the stored text unchanged, empty when the block is missing or deleted.
            var remPortNr = GetCurrentValue("REM_PORT_NR");
            return remPortNr;
        }

        internal void SetValueAddrPort(DataLayerItem value)
        {
            // A value that is not a string becomes null; SetCurrentMemberValue then only checks
            // that the member exists and writes nothing.
            var remotePortValue = value.ItemSetValue as string;
            SetCurrentValue("REM_PORT_NR", -1, remotePortValue);
        }

        /// <summary>
        /// Writes a TSAP id according to the subtype. DB and TCON_IP_v4 store it as a port number.
        /// TCON_IP_RFC stores it as a selector child array. TCON_Par and TCON_Param store prefixed
        /// hex entries in the parameter's own array. Only empty input and subtypes outside the
        /// first three cases reach the common tail, which pads up to slot 15 and writes the length
        /// parameter.
        /// </summary>
        private void write_tsap_id(string parameterName, string value)
        {
            var tselLength = 0;
            var isZeroValue = false;
            if (value.Length != 0)
            {
                switch (this.SubType)
                {
                    case "DB":
                    case "TCON_IP_v4":
                        {
                            // Dotted text is read as hex octets and plain text as a decimal
                            // number.
                            var pNum = value.Contains(".") ?
                                WizardStringUtilities.ConvertHexStringToPortNumber(value) :
                                (value.Length == 0 ? (ushort)0 : Convert.ToUInt16(value));
                            // rem_tsap_id is written to RemotePort and local_tsap_id to LocalPort;
                            // any other name writes nothing.
                            if (parameterName == "rem_tsap_id")
                            {
                                WriteUIntToDataSource("RemotePort", pNum);
                                return;
                            }

                            if (parameterName == "local_tsap_id")
                            {
                                WriteUIntToDataSource("LocalPort", pNum);
                                return;
                            }

                            return;
                        }

                    case "TCON_IP_RFC":
                        {
                            var tselParamName = string.Empty;
                            if (parameterName == "rem_tsap_id")
                            {
                                tselParamName = "remotetselector";
                            }

                            if (parameterName == "local_tsap_id")
                            {
                                tselParamName = "localtselector";
                            }

                            if (tselParamName.Length == 0)
                            {
                                return;
                            }

                            // Text without a dot, or with more than 16 octets, is ignored.
                            // Otherwise the length is written, then one prefixed literal per
                            // octet.
                            var portArray = value.Split('.');
                            if (!value.Contains(".") || portArray.Length < 0 || portArray.Length > 16)
                            {
                                return;
                            }

                            tselLength = portArray.Length;
                            WriteChildUIntToDataSource(tselParamName, "TSelLength", (ushort)tselLength);
                            for (var i = 0; i < portArray.Length; i++)
                            {
                                var octetValue = HexBytePrefix + portArray[i];
                                SetCurrentValue(tselParamName, "TSel", -1, i, octetValue);
                            }

                            return;
                        }

                    default:
                        {
                            // Dotted input is split as it is. A plain decimal is first converted
                            // with ConvertToHexString and then split. Text that is neither leaves
                            // portArray null, so the length is 0 and every slot is nulled.
                            if (this.SubType == "TCON_Par" || this.SubType == "TCON_Param")
                            {
                                string[] portArray = null;
                                if (value.Contains("."))
                                {
                                    portArray = value.Split('.');
                                }
                                else if (ushort.TryParse(value, out var portNumber))
                                {
                                    // A decimal 0 still writes its converted octets and pads after
                                    // them, but the length stored at the end is 0.
                                    if (portNumber == 0)
                                    {
                                        isZeroValue = true;
                                    }

                                    value = WizardStringUtilities.ConvertToHexString(portNumber);
                                    portArray = value.Split('.');
                                }

                                if (portArray != null && portArray.Length >= 0 && portArray.Length <= 16)
                                {
                                    tselLength = portArray.Length;
                                    for (var i = 0; i < portArray.Length; i++)
                                    {
                                        var octetValue = HexBytePrefix + portArray[i];
                                        SetCurrentValue(parameterName, i, octetValue);
                                    }
                                }
                                else
                                {
                                    tselLength = 0;
                                }
                            }

                            break;
                        }
                }
            }

            // Pads from the first unused slot to slot 15. For example, "12.34" sets slots 0 and 1
            // and nulls slots 2 to 15, while empty input nulls all 16.
            for (var i = tselLength; i < 16; i++)
            {
                SetCurrentValue(parameterName, i, HexCodeNullByte);
            }

            if (isZeroValue)
            {
                tselLength = 0;
            }

            // Any parameter other than local_tsap_id has its length written to rem_tsap_id_len.
            // The length is written as decimal text.
            var lenParameterName = parameterName == "local_tsap_id" ? "local_tsap_id_len" : "rem_tsap_id_len";
            SetCurrentValue(lenParameterName, -1, tselLength.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reverse of write_tsap_id. DB and TCON_IP_v4 return the port as decimal text, and an
        /// unknown name gives "0". TCON_IP_RFC formats the selector children. Every other subtype
        /// formats up to 16 array entries, counted by lengthParameterName, as dotted hex.
        /// </summary>
        private string read_tsap_id(string parameterName, string lengthParameterName)
        {
            switch (this.SubType)
            {
                case "DB":
                case "TCON_IP_v4":
                    {
                        ushort pNum = 0;
                        switch (parameterName)
                        {
                            case "rem_tsap_id":
                                pNum = ReadUIntFromDataSource("RemotePort");
                                break;

                            case "local_tsap_id":
                                pNum = ReadUIntFromDataSource("LocalPort");
                                break;
                        }

                        return pNum.ToString(CultureInfo.InvariantCulture);
                    }

                case "TCON_IP_RFC":
                    {
                        ushort tSelLength = 0;
                        var tselParamName = string.Empty;
                        if (parameterName == "rem_tsap_id")
                        {
                            tselParamName = "remotetselector";
                        }

                        if (parameterName == "local_tsap_id")
                        {
                            tselParamName = "localtselector";
                        }

                        if (tselParamName.Length == 0)
                        {
                            return tSelLength.ToString(CultureInfo.InvariantCulture);
                        }

                        tSelLength = this.ReadChildUIntFromDataSource(tselParamName, "TSelLength");

                        // A length of 0, or text that cannot be parsed, falls back to 12 octets,
                        // as in GetValueRemoteSelector.
                        if (tSelLength <= 0)
                        {
                            tSelLength = 12;
                        }

                        var tsels = new byte[32];
                        for (var i = 0; i < tSelLength; i++)
                        {
                            tsels[i] = ReadChildByteFromDataSource(tselParamName, "TSel", -1, i);
                        }

                        var sb = new StringBuilder(47);
                        for (var i = 0; i < tSelLength; i++)
                        {
                            if (sb.Length > 0)
                            {
                                sb.Append('.');
                            }

                            sb.Append($"{tsels[i]:X2}");
                        }

                        return sb.ToString();
                    }

                default:
                    {
                        // A length of 0 returns empty text and lengths above 16 are capped. Empty
                        // entries print as "00", and the first entry that cannot be parsed ends
                        // the read.
                        var tSel = this.ReadUsIntFromDataSource(lengthParameterName, -1);
                        if (tSel == 0)
                        {
                            // TSEL_LEN is 0
                            return string.Empty;
                        }

                        if (tSel > 16)
                        {
                            tSel = 16;
                        }

                        var locPorts = new byte[tSel];

                        for (var i = 0; i < tSel; i++)
                        {
                            var locPort = GetCurrentValue(parameterName, i);
                            if (string.IsNullOrEmpty(locPort))
                            {
                                continue;
                            }

                            if (!WizardStringUtilities.IECPLNumberToInt(locPort, out var parsedValue))
                            {
                                break;
                            }

                            locPorts[i] = (byte)parsedValue;
                        }

                        var sbDefault = new StringBuilder(47);
                        for (var i = 0; i < tSel; i++)
                        {
                            if (sbDefault.Length > 0)
                            {
                                sbDefault.Append('.');
                            }

                            sbDefault.Append($"{locPorts[i]:X2}");
                        }

                        return sbDefault.ToString();
                    }
            }
        }

        private object GetValueByte(string parameterName)
        {
            // Returns a boxed byte; text that cannot be parsed reads as 0.
            return ReadUsIntFromDataSource(parameterName, -1);
        }

        private void SetValueByte(DataLayerItem value, string parameterName)
        {
            // Convert.ToByte throws for values above 255 or text that is not a number, so nothing
            // is written.
            var byteValue = Convert.ToByte(value.ItemSetValue);
            WriteUsIntToDataSource(parameterName, -1, byteValue);
        }

        /// <summary>
        /// Binds accessors for the TCON_Par/TCON_Param layout, whose items use underscore names
        /// such as 'active_est' and 'rem_tsap_id'. The constructor uses it for both of those
        /// subtypes.
        /// </summary>
        internal void SetTCON_Par(DbDataItems dataItems)
        {
            if (dataItems == null)
            {
                return;
            }

            var item = dataItems.GetItem("block_length");
            item.SetGetValueMethod(GetValueBlockLength);
            item.SetSetValueMethod(SetValueBlockLength);

            item = dataItems.GetItem("id");
            item.SetGetValueMethod(GetValueId);
            item.SetSetValueMethod(SetValueId);

            item = dataItems.GetItem("connectiontype");
            item.SetGetValueMethod(GetValueConnectionType);
            item.SetSetValueMethod(SetValueConnectionType);

            item = dataItems.GetItem("active_est");
            item.SetGetValueMethod(GetValueActiveEstablished);
            item.SetSetValueMethod(SetValueActiveEstablished);

            item = dataItems.GetItem("local_device_id");
            item.SetGetValueMethod(GetValueLocalDeviceId);
            item.SetSetValueMethod(SetValueLocalDeviceId);

            item = dataItems.GetItem("local_tsap_id_len");
            item.SetGetValueMethod(GetValueLocalTsapIdLen);
            item.SetSetValueMethod(SetValueLocalTsapIdLen);

            item = dataItems.GetItem("rem_subnet_id_len");
            item.SetGetValueMethod(GetValueRemoteSubnetIdLen);
            item.SetSetValueMethod(SetValueRemoteSubnetIdLen);

            item = dataItems.GetItem("rem_staddr_len");
            item.SetGetValueMethod(GetValueRemoteStationAddressLen);
            item.SetSetValueMethod(SetValueRemoteStationAddressLen);

            item = dataItems.GetItem("rem_tsap_id_len");
            item.SetGetValueMethod(GetValueRemoteTsapIdLen);
            item.SetSetValueMethod(SetValueRemoteTsapIdLen);

            item = dataItems.GetItem("next_staddr_len");
            item.SetGetValueMethod(GetValueNextStationAddressLen);
            item.SetSetValueMethod(SetValueNextStationAddressLen);

            item = dataItems.GetItem("local_tsap_id");
            item.SetGetValueMethod(GetValueLocalTsapId);
            item.SetSetValueMethod(SetValueLocalTsapId);

            item = dataItems.GetItem("rem_subnet_id");
            item.SetGetValueMethod(GetValueRemoteSubnetId);
            item.SetSetValueMethod(SetValueRemoteSubnetId);

            item = dataItems.GetItem("rem_staddr");
            item.SetGetValueMethod(GetValueRemoteStationAddress);
            item.SetSetValueMethod(SetValueRemoteStationAddress);

            item = dataItems.GetItem("rem_tsap_id");
            item.SetGetValueMethod(GetValueRemoteTsapId);
            item.SetSetValueMethod(SetValueRemoteTsapId);

            item = dataItems.GetItem("next_staddr");
            item.SetGetValueMethod(GetValueNextStationAddress);
            item.SetSetValueMethod(SetValueNextStationAddress);
        }

        /// <summary>
        /// Binds the TCON_IP_v4 items, using the IP address and decimal port accessors.
        /// ConfigurationMode receives only a getter.
        /// </summary>
        internal void SetTCON_IP_v4ItemsMethods(DbDataItems dataItems)
        {
            if (dataItems == null)
            {
                return;
            }

            var item = dataItems.GetItem("id");
            item.SetGetValueMethod(GetValueId);
            item.SetSetValueMethod(SetValueId);
            item = dataItems.GetItem("interfaceID");
            item.SetGetValueMethod(GetValueInterfaceId);
            item.SetSetValueMethod(SetValueInterfaceId);
            item = dataItems.GetItem("connectiontype");
            item.SetGetValueMethod(GetValueConnectionType);
            item.SetSetValueMethod(SetValueConnectionType);
            item = dataItems.GetItem("activeestablished");
            item.SetGetValueMethod(GetValueActiveEstablished);
            item.SetSetValueMethod(SetValueActiveEstablished);
            item = dataItems.GetItem("remoteaddress");
            item.SetGetValueMethod(GetValueRemoteAddress);
            item.SetSetValueMethod(SetValueRemoteAddress);
            item = dataItems.GetItem("remoteport");
            item.SetGetValueMethod(GetValueRemotePort);
            item.SetSetValueMethod(SetValueRemotePort);
            item = dataItems.GetItem("localport");
            item.SetGetValueMethod(GetValueLocalPort);
            item.SetSetValueMethod(SetValueLocalPort);

            item = dataItems.GetItem("TechFunc.ConfigurationMode");
            item.SetGetValueMethod(GetValueConfigurationMode);
        }

        /// <summary>
        /// Binds the TCON_IP_RFC layout like TCON_IP_v4, except that the two selector items replace
        /// the port items.
        /// </summary>
        internal void SetTCON_IP_RCVItemsMethods(DbDataItems dataItems)
        {
            if (dataItems == null)
            {
                return;
            }

            var item = dataItems.GetItem("id");
            item.SetGetValueMethod(GetValueId);
            item.SetSetValueMethod(SetValueId);
            item = dataItems.GetItem("interfaceID");
            item.SetGetValueMethod(GetValueInterfaceId);
            item.SetSetValueMethod(SetValueInterfaceId);
            item = dataItems.GetItem("connectiontype");
            item.SetGetValueMethod(GetValueConnectionType);
            item.SetSetValueMethod(SetValueConnectionType);
            item = dataItems.GetItem("activeestablished");
            item.SetGetValueMethod(GetValueActiveEstablished);
            item.SetSetValueMethod(SetValueActiveEstablished);
            item = dataItems.GetItem("remoteaddress");
            item.SetGetValueMethod(GetValueRemoteAddress);
            item.SetSetValueMethod(SetValueRemoteAddress);
            item = dataItems.GetItem("remotetselector");
            item.SetGetValueMethod(GetValueRemoteSelector);
            item.SetSetValueMethod(SetValueRemoteSelector);
            item = dataItems.GetItem("localtselector");
            item.SetGetValueMethod(GetValueLocalSelector);
            item.SetSetValueMethod(SetValueLocalSelector);
            item = dataItems.GetItem("TechFunc.ConfigurationMode");
            item.SetGetValueMethod(GetValueConfigurationMode);
        }

        /// <summary>
        /// The configured layout binds only id, interfaceID and connectiontype; the connection's
        /// details come from the configured connection point instead.
        /// </summary>
        internal void SetTCON_ConfiguredItemsMethods(DbDataItems dataItems)
        {
            if (dataItems == null)
            {
                return;
            }

            var item = dataItems.GetItem("id");
            item.SetGetValueMethod(GetValueId);
            item.SetSetValueMethod(SetValueId);
            item = dataItems.GetItem("interfaceID");
            item.SetGetValueMethod(GetValueInterfaceId);
            item.SetSetValueMethod(SetValueInterfaceId);
            item = dataItems.GetItem("connectiontype");
            item.SetGetValueMethod(GetValueConnectionType);
            item.SetSetValueMethod(SetValueConnectionType);
        }

        /// <summary>
        /// Constructor that also handles instantiation of DB data
        /// </summary>
        /// <param name="service">ITService</param>
        /// <param name="coreObject">CoreObject</param>
        /// <param name="dataObject">Wizard dataobject</param>
        /// <param name="layerPartner">Data layer partner (Wizard data byte[] layout is different for TSEND and TRCV</param>
        internal WizardDbDataManager(ITService service, ICoreObject coreObject, IWizardDataObject dataObject, DataLayerPartner layerPartner)
        {
            // These properties are set before the switch, because the switch reads SubType and the
            // bound getters later read DataObject and SubType.
            this.CoreObject = coreObject;
            this.DataObject = dataObject;
            this.SubType = WizardBlockUtilities.GetDbType(coreObject);
            this.DbDataLayerPartner = layerPartner;

            // Instantiate Datablock data structure
            switch (SubType)
            {
                case "TCON_IP_v4":
                    m_WizardDbType = WizardDbType.TCON_IP_v4;
                    this.DbData = new TCON_IP_v4(m_WizardDbType);
                    this.SetTCON_IP_v4ItemsMethods(this.DbData);
                    break;
                case "TCON_IP_RFC":
                    m_WizardDbType = WizardDbType.TCON_IP_RCV;
                    this.DbData = new TCON_IP_RCV(m_WizardDbType);
                    this.SetTCON_IP_RCVItemsMethods(this.DbData);
                    break;
                case "TCON_Configured":
                    this.m_WizardDbType = WizardDbType.TCON_Configured;
                    this.DbData = new TCON_Configured(m_WizardDbType);
                    this.SetTCON_ConfiguredItemsMethods(this.DbData);
                    break;
                case "TCON_Par":
                    m_WizardDbType = WizardDbType.TCON_Par;
                    this.DbData = new TCON_PAR(m_WizardDbType);
                    this.SetTCON_Par(this.DbData);
                    break;
                case "TCON_Param":
                    m_WizardDbType = WizardDbType.TCON_Param;
                    this.DbData = new TCON_Param(m_WizardDbType);
                    this.SetTCON_Par(this.DbData);
                    break;
            }

            // IsGlobalDb comes from the block's data block type. GetCurrentValue and
            // SetCurrentValue route by DataObject.IsGlobalDb instead of this property.
            var dataBlock = IecplUtilities.GetBusinessLogicBlock(coreObject) as IDataBlock;
            this.IsGlobalDb = dataBlock != null && dataBlock.DatablockType.Type == DatablockType.Global;
            if (IsGlobalDb)
            {
                this.AddAddrSection();
            }
            // The converter is picked from the layout's typesafe flag. It is needed by the
            // connection-type getter and setter bound above.
            this.m_TypeConverterConnectionType = this.DbData.IsTypeSafeDb ?
                (IWizardTypeConverterConnectionType)new WizardTypeConverterConnectionTypeTypeSafe() :
                new WizardTypeConverterConnectionType();

            // The service and working context are assigned last, so the bound methods that use
            // them can only do so once construction has finished.
            m_Service = service;
            this.m_WorkingContext = service.WorkingContext;
        }

        /// <summary>
        /// Manually add additional parameters ( only addr (ip-address and port) by now ) that are stored as a "constant", rather than as a parameter into
        /// a Global DB
        /// </summary>
        private void AddAddrSection()
        {
            // Both items are built here instead of being taken from the layout, and are added to
            // DbData with their accessors already bound.
            if (DbData == null)
            {
                return;
            }

            // IP_ADDR
            var item = new DataLayerItem
            {
                ItemName = "REM_IP_ADDR",
                ItemType = typeof(ushort[]),
            };
            item.SetGetValueMethod(this.GetValueAddrAddress);
            item.SetSetValueMethod(this.SetValueAddrAddress);
            DbData.AddItem(item);

            // PORT_NR
            item = new DataLayerItem
            {
                ItemName = "REM_PORT_NR",
                ItemType = typeof(ushort),
            };
            item.SetGetValueMethod(this.GetValueAddrPort);
            item.SetSetValueMethod(this.SetValueAddrPort);
            DbData.AddItem(item);
        }

        #region Helpers


        /// <summary>
        /// The layout enum chosen in the constructor.
        /// </summary>
        public WizardDbType DbType
        {
            get { return m_WizardDbType; }
        }

        public ICoreObject CoreObject { get; }

        public DbDataItems DbData { get; }

        public string SubType { get; }

        public bool IsGlobalDb { get; }

        /// <summary>
        /// False when no layout was created.
        /// </summary>
        public bool IsTypeSafeDb => this.DbData != null && this.DbData.IsTypeSafeDb;

        public DataLayerPartner DbDataLayerPartner { get; }

        /// <summary>
        /// Get wizard dataobject
        /// </summary>
        public IWizardDataObject DataObject { get; }

        /// <summary>
        /// An index of -1 means no array index for both the array and the child array position.
        /// </summary>
        public string GetCurrentValue(string parameterName)
        {
            return GetCurrentValue(parameterName, string.Empty, -1, -1);
        }

        public string GetCurrentValue(string parameterName, int arrayIndex)
        {
            return GetCurrentValue(parameterName, string.Empty, arrayIndex, -1);
        }


        public string GetCurrentValue(string parameterName, string childName, int arrayIndex, int childArrayIndex)
        {
            // A missing or deleted block gives empty text, which the numeric readers turn into 0.
            if (CoreObject == null || CoreObject.IsDeleted)
            {
                return String.Empty;
            }

            // Global blocks read through the global-DB accessor, which receives no child name. The
            // exception is 'remoteaddress', which still uses the standard accessor so that its
            // ADDR children can be reached.
            if (this.DataObject != null && this.DataObject.IsGlobalDb)
            {
                if (parameterName == "remoteaddress")
                {
                    // TCON_IP_V4 remoteaddress.ADDR
                    return WizardBlockUtilities.GetValueFromStandardDb(this.CoreObject, parameterName, childName, arrayIndex,
                        childArrayIndex);
                }

                return WizardBlockUtilities.GetValueFromGlobalDb(this.CoreObject, parameterName, arrayIndex, childArrayIndex);
            }

            return WizardBlockUtilities.GetValueFromStandardDb(this.CoreObject, parameterName, childName, arrayIndex, childArrayIndex);
        }

        public bool SetCurrentValue(string name, int arrayIndex, string value)
        {
            return SetCurrentValue(name, string.Empty, arrayIndex, -1, value);
        }

        /// <summary>
        /// Walks every member recursively and matches name without regard to case. If childName is
        /// given, the first match only switches the search to that child name, so a later member
        /// with the child's name becomes the target. The last match wins unless a member typed
        /// TCON_IP_v4 has been seen, in which case the first match after that ends the loop.
        /// </summary>
        public bool SetCurrentMemberValue(string name, string childName, int arrayIndex, int childArrayIndex, string value)
        {
            var dbCoreObject = CoreObject;
            var memberView = dbCoreObject?.GetBlockInterfaceService<IMemberStructuralView>();
            if (memberView == null)
            {
                return false;
            }

            var success = false;

            memberView.SwitchViewElements(ViewElements.SubView, true);

            string strName = "";
            IMember dataMember = null;
            foreach (var member in memberView.RecursiveAll(null))
            {
                if (member.TypeName == "TCON_IP_v4")
                {
                    strName = "TCON_IP_v4";
                }
                if (member.Name.ToUpper(CultureInfo.InvariantCulture) != name.ToUpper(CultureInfo.InvariantCulture))
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(childName))
                {
                    name = childName;
                    childName = string.Empty;
                    continue;
                }

                dataMember = member;
                success = true;
                if (strName.Length != 0)
                {
                    break;
                }
            }

            if (!success)
            {
                return false;
            }

            // A null value only confirms that the member exists; nothing is written and true is
            // returned.
            if (value == null)
            {
                return true;
            }

            // The text and the child array index travel as the extended values of a
            // NamedValueMamber wrapping the member. ChangeGlobalDb applies them as a SetValue
            // ribbon action.
            var newValue = new NamedValueMamber("IMember", dataMember)
            {
                ExtendedValue1= value, 
                ExtendedValue2 = childArrayIndex,
            };

            this.m_Service.Utilities.ChangeGlobalDb(this.m_Service, dbCoreObject, (int)RibbonButtonType.SetValue, newValue, null, "");

            return true;
        }

        public bool SetCurrentValue(string name, string childName, int arrayIndex, int childArrayIndex, string value)
        {
            // Global blocks go through member editing. Standard blocks look up the access path
            // built from the name, child and indices.
            if (DataObject.IsGlobalDb)
            {
                return SetCurrentMemberValue(name, childName, arrayIndex, childArrayIndex, value);
            }

            IMemberDataView dataView = null;
            CoreObject?.TryGetService(out dataView);
            if (dataView == null)
            {
                return false;
            }

            var accessPath = WizardBlockUtilities.BuildAccessPath(name, childName, arrayIndex, childArrayIndex);
            var result = dataView.Lookup(accessPath);
            // A lookup that does not succeed returns false before any command is created.
            if (result.State != AccessLookupResult.Ok)
            {
                return false;
            }
            
            var member = result.Member;
            // If the command processor cannot be loaded, true is returned even though no value was
            // written.
            var commandProcessor = this.m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (commandProcessor == null)
            {
                return true;
            }

            // The value is set by a Wizard.SetCurrentValue command aimed at the connector service,
            // with input validation turned off. The result is true only for a Success return code.
            var command = commandProcessor.CreateCommand("Wizard.SetCurrentValue");
            command.Arguments.Add("Member", member);
            command.Arguments.Add("Value", value);
            command.Arguments.Add("RequiresInputValidation", false);
            command.CommandTarget = this.m_Service.ConnectorService;
            var commandStatus = commandProcessor.Execute(command);
            return commandStatus.CommandResult.ReturnCode == CommandReturnCodes.Success;
        }

        #endregion

        #region DB parameter read/write
        /// <summary>
        /// Plain decimal text is tried first with byte.TryParse. Text it rejects goes to
        /// IECPLNumberToInt and the result is cast to byte. Text that both reject reads as 0; for
        /// example, "255" parses directly and empty text gives 0.
        /// </summary>
        internal byte ReadUsIntFromDataSource(string parameterName, int index)
        {
            var parameterValue = GetCurrentValue(parameterName, index);
            if (!byte.TryParse(parameterValue, out var value))
            {
                if (!WizardStringUtilities.IECPLNumberToInt(parameterValue, out var a))
                {
                    return 0;
                }

                value = (byte)a;
            }

            return value;
        }

        internal void WriteUsIntToDataSource(string parameterName, int index, byte value)
        {
            var valueToSet = value.ToString(CultureInfo.InvariantCulture);
            // The write is skipped when the current value already reads as the same byte. Because
            // text that cannot be parsed also reads as 0, writing 0 over such text is skipped as
            // well.
            if (ReadUsIntFromDataSource(parameterName, index) != value)
            {
                SetCurrentValue(parameterName, index, valueToSet);
            }
        }

        internal byte ReadChildByteFromDataSource(string parameterName, string parameterChildName, int index, int childIndex)
        {
            // Child bytes are parsed only with IECPLNumberToInt; a failed parse gives 0 and a
            // success is cast to byte.
            var parameterValue = GetCurrentValue(parameterName, parameterChildName, index, childIndex);
            if (!WizardStringUtilities.IECPLNumberToInt(parameterValue, out var a))
            {
                return 0;
            }

            return (byte)a;
        }

        internal byte ReadByteFromDataSource(string parameterName, int index)
        {
            // Parsed with IECPLNumberToInt; a failed parse gives 0 and a success keeps only its
            // low 8 bits.
            var parameterValue = GetCurrentValue(parameterName, index);
            if (!WizardStringUtilities.IECPLNumberToInt(parameterValue, out var a))
            {
                return 0;
            }

            return (byte)a;
        }

        /// <summary>
        /// Writes decimal text to a child element. It writes when the stored text is empty, even if
        /// the new value is 0, or when the stored byte differs.
        /// </summary>
        internal void WriteChildByteToDataSource(string parameterName, string childParameterName, int index, int childIndex, byte value)
        {
            var valueToSet = value.ToString(CultureInfo.InvariantCulture);
            var strPreValue = GetCurrentValue(parameterName, childParameterName, -1, childIndex);

            byte preValue = 0;
            if (strPreValue.Length != 0)
            {
                preValue = ReadChildByteFromDataSource(parameterName, childParameterName, -1, childIndex);
            }

            if (preValue != value || (strPreValue.Length == 0))
            {
                SetCurrentValue(parameterName, childParameterName, -1, childIndex, valueToSet);
            }
        }

        /// <summary>
        /// Formats the byte as the hex prefix plus uppercase hex without padding; for example, 10
        /// becomes "B#16#A" and 255 becomes "B#16#FF". It writes when the stored text is empty or
        /// the parsed byte differs.
        /// </summary>
        internal void WriteByteToDataSource(string parameterName, int index, byte value)
        {
            var valueToSet = HexBytePrefix + value.ToString("X");
            var strPreValue = GetCurrentValue(parameterName, index);

            byte preValue = 0;
            if (strPreValue.Length != 0)
            {
                preValue = ReadByteFromDataSource(parameterName, index);
            }

            if (preValue != value || (strPreValue.Length == 0))
            {
                SetCurrentValue(parameterName, index, valueToSet);
            }
        }

        /// <summary>
        /// The array size is length if that is 0 or more, otherwise childLength; if both are
        /// negative, null is returned. Callers pass length -1 and childLength 4, so Math.Max gives
        /// 4 and child indices 0 to 3 are read.
        /// </summary>
        internal byte[] ReadByteChildArrayFromDataSource(string parameterName, string childParameterName, int length, int childLength)
        {
            byte[] output = null;
            if (length >= 0)
            {
                output = new byte[length];
            }
            else if (childLength >= 0)
            {
                output = new byte[childLength];
            }

            if (output == null)
            {
                return null;
            }

            var byteCount = Math.Max(length, childLength);
            for (var i = 0; i < byteCount; i++)
            {
                output[i] = ReadChildByteFromDataSource(parameterName, childParameterName, -1, i);
            }

            return output;
        }

        internal byte[] ReadByteArrayFromDataSource(string parameterName, int length)
        {
            // Reads entries 0 to length-1 with IEC parsing; each entry that cannot be parsed gives
            // 0.
            var output = new byte[length];

            for (var i = 0; i < length; i++)
            {
                output[i] = ReadByteFromDataSource(parameterName, i);
            }

            return output;
        }

        internal void WriteByteChildArrayToDataSource(string parameterName, string childParameterName, byte[] value)
        {
            // Writes one child per array element, so an array of four bytes touches child indices
            // 0 to 3 only.
            for (var i = 0; i < value.Length; i++)
            {
                WriteChildByteToDataSource(parameterName, childParameterName, -1, i, value[i]);
            }
        }

        internal void WriteByteArrayToDataSource(string parameterName, byte[] value)
        {
            // Each element is written as a prefixed hex literal, and unchanged entries are skipped
            // by WriteByteToDataSource.
            for (var i = 0; i < value.Length; i++)
            {
                WriteByteToDataSource(parameterName, i, value[i]);
            }
        }

        internal byte[] ReadUsIntArrayFromDataSource(string parameterName, int length)
        {
            // Entries are parsed as USInt values, decimal first and then IEC notation, with 0 for
            // text that cannot be parsed.
            var output = new byte[length];

            for (var i = 0; i < length; i++)
            {
                output[i] = ReadUsIntFromDataSource(parameterName, i);
            }

            return output;
        }

        internal void WriteUsIntArrayToDataSource(string parameterName, byte[] value)
        {
            // Each element is written as decimal text, and only entries whose stored value differs
            // are rewritten.
            for (var i = 0; i < value.Length; i++)
            {
                WriteUsIntToDataSource(parameterName, i, value[i]);
            }
        }

        internal ushort ReadUIntFromDataSource(string parameterName)
        {
            // The result of the IEC parse is kept only if it fits a ushort, so values such as
            // 70000 or -1 read as 0.
            WizardStringUtilities.IECPLNumberToInt(GetCurrentValue(parameterName), out var parsedValue);
            return ushort.TryParse(parsedValue.ToString(CultureInfo.InvariantCulture), out var num) ? num : (ushort)0;
        }

        internal void WriteUIntToDataSource(string parameterName, int value)
        {
            var valueToSet = value.ToString(CultureInfo.InvariantCulture);
            var preValue = ReadUIntFromDataSource(parameterName);
            // Writes when the value differs, and also when both the old and new values are 0. A 0
            // is therefore always written, which also replaces text that only reads as 0 because
            // it could not be parsed.
            if (preValue != value || ((value == 0) && (preValue == 0)))
            {
                SetCurrentValue(parameterName, -1, valueToSet);
            }
        }

        internal ushort ReadChildUIntFromDataSource(string parameterName, string childParameterName)
        {

            // Uses plain decimal parsing only, with no IEC notation. Text that does not fit a
            // ushort reads as 0.
            return ushort.TryParse(GetCurrentValue(parameterName, childParameterName, -1, -1), out var num) ? num : (ushort)0;
        }

        internal void WriteChildUIntToDataSource(string parameterName, string childParameterName, ushort value)
        {
            var valueToSet = value.ToString(CultureInfo.InvariantCulture);
            // The write is skipped only when the stored decimal value already equals the new one.
            if (ReadChildUIntFromDataSource(parameterName, childParameterName) != value)
            {
                SetCurrentValue(parameterName, childParameterName, -1, -1, valueToSet);
            }
        }

        #endregion

        #region DB parameter write without event handling
        /// <summary>
        /// Write/synchronize the "LocalPort" and "RemotePort" parameters for global DB without using events (setter)
        /// </summary>
        public void SetTaddrValues()
        {
            // The port is synchronized first and then the address, and each call checks readiness
            // again.
            if (!ReadyToSetTaddrValues())
            {
                return;
            }

            this.SetTaddrRemotePort();
            SetTaddrAddress();
        }

        /// <summary>
        /// Write/synchronize the "LocalIPAddress" parameter for global Data Blocks without using events (setter)
        /// </summary>
        public void SetTaddrAddress()
        {
            if (!ReadyToSetTaddrValues())
            {
                return;
            }

            var taddrValue = FindTaddrRemIpAddrValueToSet();
            var remIpAddr = this.DataObject.GetValue<string>("REM_IP_ADDR");
            if (string.IsNullOrEmpty(remIpAddr))
            {
                remIpAddr = "0.0.0.0";
            }

            if (remIpAddr != taddrValue)
            {
                DataObject.SetValue<string>("REM_IP_ADDR", taddrValue);
            }
        }

        /// <summary>
        /// Write/synchronize the "RemotePort" parameter for global Data Blocks without using events (setter)
        /// </summary>
        public void SetTaddrRemotePort()
        {
            if (!ReadyToSetTaddrValues())
            {
                return;
            }

            // Empty item text is treated as "0", and REM_PORT_NR is set only when it differs from
            // the computed port.
            var taddrValue = FindTaddrRemPortNrValueToSet();
            var remPort = DataObject.GetValue<string>("REM_PORT_NR");
            if (string.IsNullOrEmpty(remPort))
            {
                remPort = "0";
            }

            if (remPort != taddrValue)
            {
                DataObject.SetValue<string>("REM_PORT_NR", taddrValue);
            }
        }

        /// <summary>
        /// Get the address of the communication partner that should be written into "T-Addr" -> "RemoteAddress"
        /// </summary>
        /// <returns>address as a string</returns>
        private string FindTaddrRemIpAddrValueToSet()
        {
                // The default address is returned when nothing better is found, including the two
                // mismatched pairings checked below.
                var taddrRemIpAddrValue = "0.0.0.0"; 
            if (this.m_Service.ConnectorService.PropertyAdapterHandler == null)
            {
                return null;
            }

            // Special handling of "TCON_IP_v4" since the Local (TSEND.DB) Partner is writing the TRCV.REM_IP_ADDR
            // value, which should not happen; thus we only write it for the TRCV editor
            if (this.DataObject.DbDataLayerPartner == DataLayerPartner.Local &&this.m_Service.EditorSupport is TRCV_C_Support
                || this.DataObject.DbDataLayerPartner == DataLayerPartner.Remote && this.m_Service.EditorSupport is TSEND_C_Support)
            {
                return taddrRemIpAddrValue;
            }

            IWizardPropertyAdapterBase adapter;
            string remoteAddress;
            // A local partner takes the partner address from its adapter. A broadcast target
            // replaces it with the interface's UDP broadcast address. Unspecific, unknown and
            // multicast targets replace it with the adapter's own value when that value is
            // non-empty and differs.
            if (this.DataObject.DbDataLayerPartner == DataLayerPartner.Local)
            {
                var remoteAddrBackup = string.Empty;
                adapter = this.m_Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner");
                remoteAddress = this.m_Service.ConnectorService.PropertyAdapterHandler.GetRemoteAddress(adapter);

                // check if the 'owner' is a TRCV with a 'BROADCAST' mode
                if (this.m_Service.RemoteTarget != null)
                {
                    var connectedTargetType = this.m_Service.RemoteTarget.TargetType;
                    switch (connectedTargetType)
                    {
                        case WizardControllerTargetType.Broadcast:
                            var interfaceNodeConfig = this.m_Service.EvvazaBasicsFacade.GetConfigObject(this.m_Service.EditorSupport.DataContainer.LocalInterface.Node);
                            remoteAddress =
                                this.m_Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(interfaceNodeConfig);
                            break;

                        case WizardControllerTargetType.Unspecific:
                        case WizardControllerTargetType.Unknown:
                        case WizardControllerTargetType.Multicast:
                            if (adapter.Value != null)
                            {
                                remoteAddrBackup = adapter.Value.ToString();
                            }

                            if (remoteAddrBackup.Length != 0 && remoteAddress != null && remoteAddrBackup != remoteAddress)
                            {
                                remoteAddress = remoteAddrBackup;
                            }

                            break;
                    }
                }
            }
            else
            {
                // A remote partner uses the local address as seen from the partner side.
                adapter = this.m_Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal");
                remoteAddress = this.m_Service.ConnectorService.PropertyAdapterHandler.GetLocalAddress(adapter);
            }

            if (!string.IsNullOrEmpty(remoteAddress))
            {
                return remoteAddress;
            }

            return taddrRemIpAddrValue;
        }

        /// <summary>
        /// A local partner takes the remote port from the handler, but only in a TSEND editor with
        /// an adapter; otherwise it gets "0". A remote partner gets "0" in a TSEND editor or
        /// without an adapter, then the adapter's non-empty value, and finally the handler's local
        /// port.
        /// </summary>
        private string FindTaddrRemPortNrValueToSet()
        {
            if (this.m_Service.ConnectorService.PropertyAdapterHandler == null)
            {
                return null;
            }

            IWizardPropertyAdapterBase adapter;
            string remPortNumber;

            if (this.DataObject.DbDataLayerPartner == DataLayerPartner.Local)
            {
                adapter = this.m_Service.GetDictionaryPropertyAdapter("TechFunc.RemotePort");
                if (this.m_Service.EditorSupport is TSEND_C_Support && adapter != null)
                {
                    remPortNumber = this.m_Service.ConnectorService.PropertyAdapterHandler.GetRemotePort(adapter);
                }
                else
                {
                    remPortNumber = "0";
                }
            }
            else
            {
                adapter = m_Service.GetDictionaryPropertyAdapter("TechFunc.LocalPort");
                if (this.m_Service.EditorSupport is TSEND_C_Support || adapter == null)
                {
                    remPortNumber = "0";
                }
                else if (adapter.Value != null && !string.IsNullOrEmpty(adapter.Value.ToString()))
                {
                    remPortNumber = adapter.Value.ToString();
                }
                else
                {
                    remPortNumber = this.m_Service.ConnectorService.PropertyAdapterHandler.GetLocalPort(adapter);
                }
            }

            // An empty or null port falls back to "0", so the caller always receives a number
            // string.
            if (string.IsNullOrEmpty(remPortNumber))
            {
                remPortNumber = "0";
            }

            return remPortNumber;
        }

        private bool ReadyToSetTaddrValues()
        {
            // Synchronization needs a data object with a partner on a global block, a data
            // container whose connection type is UDP, and a property adapter handler. If any of
            // these is missing the Taddr methods do nothing.
            if (this.DataObject == null || this.DataObject.DbDataLayerPartner == DataLayerPartner.None || !this.DataObject.IsGlobalDb)
            {
                return false;
            }

            return this.m_Service.EditorSupport.DataContainer != null && this.m_Service.EditorSupport.DataContainer.ConnectionType == WizardConnectionType.UDP && m_Service.ConnectorService.PropertyAdapterHandler != null;
        }
        #endregion
    }
}
