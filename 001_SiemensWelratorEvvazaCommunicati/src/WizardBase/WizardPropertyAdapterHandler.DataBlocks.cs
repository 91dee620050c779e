/*
 * Keeps the connection wizard's property adapters and its local and remote connection data blocks
 * in step with each other. OnDbMemberChanged takes a changed block member and pushes the value
 * into the matching adapter: ports, TSAPs, active establishment, ids and interfaces.
 * SetConnectionIdRemote goes the other way and writes an adapter value into the remote data
 * object. When the connection type changes, SetLocalDBForConnType and ChangeDbType delete the
 * local connection block, create a new one and rebind it. All of these methods share
 * Service.EditorSupport.DataContainer, its DataObjectLocal and DataObjectRemote, Service.LocalUdt
 * and AdapterSelectedConnType.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Evvaza.Communications;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Handler of Connection Wizards
    /// </summary>
    internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler, IDisposable, IServiceProvider
    {
        /// <summary>
        /// Callback method for that event that the new connection id is needed. This method is called in AdapterId.SetInterface method
        /// </summary>
        /// <param name="adapter">Executing adapter</param>
        /// <param name="propertyValue">new connection id</param>
        /// 
        public void SetConnectionIdRemote(IWizardPropertyAdapterBase adapter, object propertyValue)
        {
            // A value that is not a string becomes null through the as-cast, so nothing is written
            // and the adapter is not flagged.
            string idRemoteStr = propertyValue as string;

            if (idRemoteStr == null ||
                Service.EditorSupport.DataContainer.DataObjectRemote == null)
            {
                return;
            }

            // Change data object values
            ushort connectId;
            // Text that is not a valid ushort is stored as 0 rather than rejected. For example,
            // "abc" and "70000" (above 65535) both fail TryParse and give 0, while "12" gives 12.
            if (!ushort.TryParse(idRemoteStr, out connectId))
            {
                connectId = 0;
            }

            DataLayerItem connectIdItem = null;
            // The remote block must have DbData and an item named "id". Otherwise the method
            // returns before writing, and AdapterChanged stays unchanged.
            if (Service.EditorSupport.DataContainer.DataObjectRemote.DataManager.DbData != null)
            {
                connectIdItem = Service.EditorSupport.DataContainer.DataObjectRemote.DataManager.DbData.GetItem("id");
            }

            if (connectIdItem == null)
            {
                return;
            }

            Service.EditorSupport.DataContainer.DataObjectRemote.SetValue<ushort>("id", connectId);

            if (adapter != null)
            {
                // The adapter is marked changed only after the id has actually been written to the
                // remote data object.
                adapter.AdapterChanged = true;
            }
        }

        /// <summary>
        /// This method updates GUI dependent on db changes. 
        /// </summary>
        /// <param name="csParent">Owning structure</param>
        /// <param name="member">Member which has changed</param>
        /// <param name="propertyName">Name of changed property</param>
        /// <param name="newValue">New property value</param>
        public void OnDbMemberChanged(string csParent, IMember member, string propertyName, string newValue)
        {
            // Do not rebuild GUI during online update to prevent DCOM exceptions
            if (Service?.EditorSupport?.WizardOnlineService?.IsAnyTargetOnline == true)
            {
                return;
            }


            // Each of these guards returns silently, so a change that arrives without a name, a
            // value, a member, a parent, an editor support object or a support class comment
            // updates nothing.
            if (propertyName == null)
            {
                return;
            }

            if (Service?.EditorSupport == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(newValue))
            {
                return;
            }

            if (member == null)
            {
                return;
            }


            if (string.IsNullOrEmpty(csParent))
            {
                return;
            }

            if (string.IsNullOrEmpty(Service.EditorSupport.SupportClassComment))
            {
                return;
            }

            // Every non-empty name is handled by the switch below and then returns. Only an empty
            // property name reaches the data-point path after the switch.
            if (propertyName.Length > 0)
            {
                if (propertyName.StartsWith("next_staddr"))
                {
                    // Modify propertyName for the source address
                    // FB: ADDR_Send.NEXT_STADDR_LEN;     FB2, FB3: ADDR_Send.NEXT_STADDR[0..7]
                    propertyName = "next_staddr";
                }
		
                switch (propertyName)
                {
                    #region ActiveEstablished

                    // Only the literal strings "true" and "false" set a value. Any other text
                    // leaves the establishment unchanged, but the adapter is still refreshed.
                    case "ActiveEstablished":
                        {
                            // Seen from the local block, "true" maps to 0 and "false" to 1.
                            if (csParent == "LOCAL")
                            {
                                IWizardPropertyAdapterBase adapterActive = Service.BasePropertyContainer["TechFunc.ActiveConnection"] as IWizardPropertyAdapterBase;

                                if (newValue.Equals("true"))
                                {
                                    SetActiveEstablishment(adapterActive, (byte)0);
                                }
                                if (newValue.Equals("false"))
                                {
                                    SetActiveEstablishment(adapterActive, (byte)1);
                                }

                                if (adapterActive != null)
                                {
                                    adapterActive.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }

                            // The remote block describes the partner's side, so the mapping is
                            // inverted: "true" maps to 1 and "false" to 0.
                            if (csParent == "REMOTE")
                            {
                                IWizardPropertyAdapterBase adapterActive = Service.BasePropertyContainer["TechFunc.ActiveConnection"] as IWizardPropertyAdapterBase;

                                if (newValue.Equals("true"))
                                {
                                    SetActiveEstablishment(adapterActive, (byte)1);
                                }
                                if (newValue.Equals("false"))
                                {
                                    SetActiveEstablishment(adapterActive, (byte)0);
                                }

                                if (adapterActive != null)
                                {
                                    adapterActive.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }
                        }
                        break;

                    #endregion

                    #region RemotePort

                    // The three names are the spellings of the same port value in different block
                    // layouts, and all of them are treated alike.
                    case "RemotePort":
                    case "ConnectionData.RemotePort":
                    case "ADDR_Send.REM_PORT_NR":
                        {
                            // A remote port changed in the local block updates the
                            // TechFunc.RemotePort adapter.
                            if (csParent.Equals("LOCAL"))
                            {
                                IWizardPropertyAdapterBase adapterPort = Service.BasePropertyContainer["TechFunc.RemotePort"] as IWizardPropertyAdapterBase;

                                SetRemotePort(adapterPort, newValue);

                                if (adapterPort != null)
                                {
                                    adapterPort.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }

                            // The sides are mirrored. A remote port stored in the partner's block
                            // is shown in the TechFunc.LocalPort adapter.
                            if (csParent.Equals("REMOTE"))
                            {
                                IWizardPropertyAdapterBase adapterPort = Service.BasePropertyContainer["TechFunc.LocalPort"] as IWizardPropertyAdapterBase;

                                SetLocalPort(adapterPort, newValue);

                                if (adapterPort != null)
                                {
                                    adapterPort.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }
                        }
                        break;

                    #endregion

                    #region LocalPort

                    // This mirrors the RemotePort case: a local port from the local block goes to
                    // LocalPort, and one from the remote block goes to RemotePort.
                    case "LocalPort":
                    case "ConnectionData.LocalPort":
                        {
                            if (csParent.Equals("LOCAL"))
                            {
                                IWizardPropertyAdapterBase adapterPort = Service.BasePropertyContainer["TechFunc.LocalPort"] as IWizardPropertyAdapterBase;

                                SetLocalPort(adapterPort, newValue);

                                if (adapterPort != null)
                                {
                                    adapterPort.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }

                            if (csParent.Equals("REMOTE"))
                            {
                                IWizardPropertyAdapterBase adapterPort = Service.BasePropertyContainer["TechFunc.RemotePort"] as IWizardPropertyAdapterBase;

                                SetRemotePort(adapterPort, newValue);

                                if (adapterPort != null)
                                {
                                    adapterPort.Refresh(PropertyChangedReason.All, true, null);
                                }
                            }
                        }
                        break;

                    #endregion

                    #region ACTIVE_EST

                    case "ACTIVE_EST":
                        {
                            // The local block's value is passed through unchanged.
                            if (csParent == "LOCAL")
                            {
                                SetActiveEstablishmentFromDb(newValue);
                            }

                            if (csParent == "REMOTE")
                            {


                                // The flag is inverted for the partner. Exactly "true" becomes
                                // "false", and anything else, including "false", becomes "true".
                                string value = "true";
                                if (newValue == "true")
                                {
                                    value = "false";
                                }

                                newValue = value;
                                SetActiveEstablishmentFromDb(newValue);
                            }

                        }
                        break;

                    #endregion

                    #region CONNECTION_TYPE

                    case "CONNECTION_TYPE":
                        {
                            // The protocol type is applied whatever block reported it, so csParent
                            // is not checked here.
                            SetProtocolTypeFromDb(newValue);
                        }
                        break;

                    #endregion
                    #region ID
                    case "ID":
                        {
                            // A LOCAL id sets the local id and a REMOTE id sets the remote id. Any
                            // other parent is ignored.
                            if (csParent == "LOCAL")
                            {
                                SetLocalIdFromDb(newValue);
                            }

                            if (csParent == "REMOTE")
                            {
                                SetRemoteIdFromDb(newValue);
                            }
                        }
                        break;
                    #endregion
                    // Any change to an interface or station address field re-reads the whole
                    // interface from the data object of the side that changed, rather than
                    // patching a single field.
                    case "InterfaceId":
                    case "local_device_id":
                    case "next_staddr_len":
                    case "next_staddr":
                        {
                            if (csParent.Equals("LOCAL"))
                            {
                                Service.SetInterfaceFromDataObject(Service.EditorSupport.DataContainer.DataObjectLocal);
                            }

                            if (csParent.Equals("REMOTE"))
                            {
                                Service.SetInterfaceFromDataObject(Service.EditorSupport.DataContainer.DataObjectRemote);
                            }
                        }
                        break;

                    default:
                        break;
                }

                // The data-point handling below runs only when propertyName is an empty string.
                return;
            }

            // Get PropertyName of DataPoint and ID
            byte id;
            // This overwrites propertyName and gives id, which is used below as a 1-based element
            // index. If no data-point name can be derived, the method returns.
            if (!GetDPPropertyNameAndID(member, out propertyName, out id))
            {
                return;
            }

            // An id of 0xff leads to no action.
            if (id == 0xff)
            {
                return;
            }

            #region TSel

            if (propertyName.Equals("TSel"))
            {
                bool isPartner = false;

                // The grandparent's name decides which side the TSel array belongs to. If it names
                // neither side, the great-grandparent is checked instead.
                string parentParent = member.Parent.Parent?.Name;

                if (parentParent != null &&
                    (!parentParent.Contains("Local") &&
                    !parentParent.Contains("Remote")))
                {
                    parentParent = member.Parent.Parent?.Parent?.Name;
                }

                // isPartner is set only when the checked ancestor's name contains "Remote". A
                // missing name leaves it false.
                if (parentParent != null &&
                    parentParent.Contains("Remote"))
                {
                    isPartner = true;
                }

                int arrayIndex = 0;
                string tSelAppend = string.Empty;

                // This joins the sibling array elements into a dotted string, with newValue in
                // place of element id-1 because the member's stored value is not updated yet. With
                // originals "B#16#11", "B#16#22", "" and id 2 with newValue "B#16#33", the result
                // is "B#16#11.B#16#33", and the loop stops at the empty third element.
                foreach (IMember m in member.Parent.Children)
                {
                    if ((arrayIndex + 1) != id)
                    {
                        // The first empty original value ends the string. The replaced element is
                        // never checked for emptiness.
                        if (string.IsNullOrEmpty(m.GetValue(ValueSource.Original)))
                        {
                            break;
                        }
                        if (arrayIndex > 0)
                        {
                            tSelAppend = tSelAppend + "." + m.GetValue(ValueSource.Original);
                        }
                        else
                        {
                            tSelAppend = tSelAppend + m.GetValue(ValueSource.Original);
                        }
                    }
                    else
                    {
                        if (arrayIndex > 0)
                        {
                            tSelAppend = tSelAppend + "." + newValue;
                        }
                        else
                        {
                            tSelAppend = tSelAppend + newValue;
                        }
                    }

                    arrayIndex++;
                }

                // Replace "B#16#" from array string with string.Empty
                tSelAppend = tSelAppend.Replace("B#16#", string.Empty);

                // The target adapter depends on both the reporting block and isPartner. LOCAL with
                // partner and REMOTE without partner feed RemoteTsapId. The other two combinations
                // feed LocalTsapId.
                if (csParent.Equals("LOCAL"))
                {
                    if (isPartner)
                    {
                        IWizardPropertyAdapterBase adapterTselAppend = Service.BasePropertyContainer["TechFunc.RemoteTsapId"] as IWizardPropertyAdapterBase;
                        SetRemoteTsapId(adapterTselAppend, tSelAppend);
                    }
                    else
                    {
                        IWizardPropertyAdapterBase adapterTselAppend = Service.BasePropertyContainer["TechFunc.LocalTsapId"] as IWizardPropertyAdapterBase;
                        SetLocalTsapId(adapterTselAppend, tSelAppend);
                    }
                }

                if (csParent.Equals("REMOTE"))
                {
                    if (isPartner)
                    {
                        IWizardPropertyAdapterBase adapterTselAppend = Service.BasePropertyContainer["TechFunc.LocalTsapId"] as IWizardPropertyAdapterBase;
                        SetLocalTsapId(adapterTselAppend, tSelAppend);
                    }
                    else
                    {
                        IWizardPropertyAdapterBase adapterTselAppend = Service.BasePropertyContainer["TechFunc.RemoteTsapId"] as IWizardPropertyAdapterBase;
                        SetRemoteTsapId(adapterTselAppend, tSelAppend);
                    }
                }
            }
            #endregion

            // These checks run for every data-point change and not only after the TSel block. A
            // REM_STADDR address is applied only when it is reported by the local block.
            if (csParent == "LOCAL")
            {
                if (propertyName == "LOCAL_TSAP_ID")
                {
                    SetTsapFromDb("LOCAL", newValue, id);
                }
                if (propertyName == "REM_TSAP_ID")
                {
                    SetTsapFromDb("REMOTE", newValue, id);
                }
                if (propertyName == "REM_STADDR")
                {
                    SetAddressFromDb("REMOTE", newValue, id);
                }
            }

            if (csParent == "REMOTE")
            {
                // The remote block's own local TSAP belongs to the remote side, and its remote
                // TSAP belongs to the local side.
                if (propertyName == "LOCAL_TSAP_ID")
                {
                    SetTsapFromDb("REMOTE", newValue, id);
                }
                if (propertyName == "REM_TSAP_ID")
                {
                    SetTsapFromDb("LOCAL", newValue, id);
                }
            }
        }


        internal void ShowMiniConnTableButton(bool show)
        {
            // If the button control does not exist, the method returns early and the
            // ShowMiniConnTable adapter is not refreshed either.
            Control miniConnTableButton = Service.ConnectorService.GetControl("TechFunc.REQ_Button");
            if (miniConnTableButton == null)
            {
                return;
            }

            miniConnTableButton.Visible = show;

            IWizardPropertyAdapterBase adapter = Service.GetDictionaryPropertyAdapter("TechFunc.ShowMiniConnTable");
            if (adapter != null)
            {
                RefreshAdapter(adapter);
            }
        }

        internal string GetRemoteAddressFromTarget()
        {
            ICoreObject target = null;
            WizardListElementInterface remoteIf;
            // An interface that is already selected is preferred. Otherwise one is determined from
            // the wizard configuration, which may give null.
            if (RemoteInterface != null)
            {
                target = RemoteInterface.Node;
                remoteIf = RemoteInterface;
            }
            else
            {
                remoteIf = DetermineInterfaceFromWizardConfig(false);
                target = remoteIf?.Node;
            }

            // With no target node there is nothing to read, so an empty string is returned instead
            // of a message.
            if (target == null)
            {
                return string.Empty;
            }

            long addr = 0;
            // When IpAddrFromUserProgram is true, addr stays 0. The method then returns one of the
            // two messages below instead of an address.
            if (! WizardAddressUtilitiesIp.IpAddrFromUserProgram(target))
            {
                var dc = Service.EditorSupport.DataContainer;
                // Without a local data object, the cluster flag comes from the chosen interface.
                if (dc.DataObjectLocal == null)
                {
                    addr = remoteIf.UseClusterIp
                        ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(target)
                        : WizardAddressUtilitiesIp.GetNodeIpAddress(target);
                }
                else
                {
                    if (dc.DataObjectRemote != null)
                    {
                        // If a remote data object exists, the cluster flag is taken from the
                        // container's RemoteInterface. Otherwise it comes from this handler's
                        // RemoteInterface, and a missing interface means the plain node address.
                        addr = (dc.RemoteInterface != null && dc.RemoteInterface.UseClusterIp)
                            ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(target)
                            : WizardAddressUtilitiesIp.GetNodeIpAddress(target);
                    }
                    else
                    {
                        addr = (RemoteInterface != null && RemoteInterface.UseClusterIp)
                            ? WizardAddressUtilitiesIp.GetNodeClusterIpAddress(target)
                            : WizardAddressUtilitiesIp.GetNodeIpAddress(target);
                    }
                }
            }

            // This check comes before the zero check, so a target whose address is set another way
            // always gets the DifferentWay text, even when an address was found.
            if (WizardAddressUtilitiesIp.IpSuiteViaOtherPath(target))
            {
                return new MultiLanguageString("PP_Interface_DifferentWay", typeof(Resources.Communications)).ToString();
            }

            if (addr == 0)
            {
                return new MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
            }

            // The numeric address is formatted only when it is non-zero.
            return WizardAddressUtilitiesIp.ConvertToString(addr);
        }

        internal void RefreshDuringUndo(ChangedEventArgs e, string uniqueItemName)
        {
            // Only changes that come from an undo action are handled. Other changes and a null
            // argument do nothing.
            if (e == null || !e.IsFromUndoAction)
            {
                return;
            }
            IWizardDataContainer dc = Service.EditorSupport.DataContainer;
            // Dropping the cached values of both data objects means later reads fetch the values
            // restored by the undo.
            dc.DataObjectLocal?.ClearValueCache();
            dc.DataObjectRemote?.ClearValueCache();
        }

        internal void CommandDeleteDB(ICoreObject deleteDb)
        {
            // If the command processor cannot be loaded, the block is not deleted and the caller
            // is not told.
            if (!(Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") is ICommandProcessor icommandProcessor))
            {
                return;
            }

            ICommand command = icommandProcessor.CreateCommand("Wizard.DeleteDB");
            command.Arguments.Add("DB", deleteDb);
            // The connector service is the command target, so the wizard's own handling of
            // Wizard.DeleteDB performs the deletion.
            command.CommandTarget = (ICommandTarget)Service.ConnectorService;

            // The return code is read and discarded, so a failed deletion is not reported to
            // callers such as ChangeDbType.
            _ = icommandProcessor.Execute(command).CommandResult.ReturnCode;
        }

        /// <summary>
        /// Rebuilds or keeps the local connection block so that it fits connType. When the block or
        /// interface had to be reset, the method returns early, and only then is SetLocalStorage
        /// skipped.
        /// </summary>
        protected void SetLocalDBForConnType(WizardConnectionType connType, string newDbName = "")
        {

            IWizardPropertyAdapterBase moreSettingsButton = Service.GetDictionaryPropertyAdapter("TechFunc.CONNECT");

            IWizardDataContainer dc = Service.EditorSupport.DataContainer;

            bool needToSetId = false;
            bool needToResetInterface = false;

            // The default connect name is the name of an empty storage element. It is replaced
            // below only when a CONNECT adapter exists.
            string connectvalue = new WizardListElementStorage((string)null).Name;
            ushort idOldValue;
            // The old id is read from the local block when the ID parameter is not visible, so a
            // block replacement can carry the id over.
            if (Service.GetParam_ID(out idOldValue) == WizardGetParamIdResult.NumberNotVisible)
            {
                idOldValue = Convert.ToUInt16(dc.DataObjectLocal.GetValue("id"));
            }

            IWizardPropertyAdapterBase adapterBase = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner");
            // The partner address adapter is read before any block is replaced.
            GetRemoteAddress(adapterBase);

            adapterBase = Service.GetDictionaryPropertyAdapter("TechFunc.CONNECT");

            // need to set local endpoint even if update is not needed
            if (adapterBase != null)
            {
                // The name is taken from the existing local data object, which must not be null
                // when a CONNECT adapter exists.
                connectvalue = Service.EditorSupport.DataContainer.DataObjectLocal.CoreObject.GetName();
            }

            // An empty name means no local block could be identified, so AdapterSelectedConnType
            // is left unchanged as well.
            if (connectvalue.Length == 0) // could not determine local Connection Structure - no further action needed
            {
                return;
            }

            // The new type is stored before the protocol is queried, and every later branch reads
            // this field.
            AdapterSelectedConnType = connType;
            adapterBase = Service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType");

            // get current protocol selection from the protocol type adapter
            WizardListElementProtocol selectedProtocolName = (WizardListElementProtocol)GetProtocolType(adapterBase);

            // get current interface since we need to check whether we can give it to new conn point
            WizardListElementInterface selectedInterface = LocalInterface;

            // Without a selected protocol, the block is left alone and only the storage is reset
            // at the end.
            if (selectedProtocolName != null)
            {
                // if selected protocol is in-place need to create or adjust database depending on connection type

                // if connection type is udp need to create wizard time computing structure
                if (AdapterSelectedConnType == WizardConnectionType.UDP && !(Service.EditorSupport is TCON_Support))
                {
                    // The connection point is captured before the data object is replaced, so the
                    // new object stays attached to the same point.
                    ICoreObject tobj = dc.DataObjectLocal.ConnPoint;

                    // if a wizard-created connection points to an existing WTC structure, delete that structure
                    // (It is assumed to have no other connections at this point in time, as it is a result of a pretious connection creation with the wizard)

                    if (newDbName.Length == 0)
                    {
                        // The block event handler is detached before the old block is deleted. It
                        // is attached again below, after the new block exists.
                        Service.BlockService.RemoveBlockEventHandler(Service.LocalUdt.GetTarget());
                        CommandDeleteDB(Service.LocalUdt);
                    }
                    else
                    {
                        // When a new block name is supplied, the existing block is not deleted and
                        // the new name is used to create or look up the block instead.
                        connectvalue = newDbName;
                    }

                    // The local data object is cleared before the replacement block is created and
                    // bound.
                    Service.InitLocalDataObject(null);
                    // CreateGlobalDB returns an existing block of that name if there is one.
                    // Otherwise it creates a local GLOBAL block.
                    ICoreObject cb = CreateGlobalDB(dc.LocalTarget, connectvalue, true);
                    Service.SetLocalDataObject(WizardDataObject.CreateDataObject(Service, cb, DataLayerPartner.Local, tobj, true));

                    Service.BlockService.InstallBlockEventHandler(Service.LocalUdt.GetTarget());
                    m_Service.BlockService.SetDataObjectInitialValues(dc.DataObjectLocal);
                    m_Service.BlockService.UpdateRemoteDataObjectValues();

                    // CONNECT and ADDR parameters both point to the new block name.
                    Service.SetParam_CONNECT(connectvalue);
                    Service.SetParam_ADDR(connectvalue);

                    if (dc.DataObjectLocal != null)
                    {
                        dc.DataObjectLocal.SetValue<WizardConnectionType>("connectiontype", AdapterSelectedConnType);
                    }

                    needToResetInterface = true;
                }
                else
                {
                    // else make sure block type is the correct one
                    switch (dc.DataObjectLocal.DataManager.DbType)
                    {
                        // For each current block type, only the connection types listed below
                        // force a block change through ChangeDbType. Any type not listed keeps the
                        // current block.
                        case WizardDbType.TCON_IP_v4:
                            switch (connType)
                            {
                                case WizardConnectionType.ISOonTCP:
                                case WizardConnectionType.ISO:
                                case WizardConnectionType.FDL:
                                case WizardConnectionType.UDP:
                                case WizardConnectionType.TCP:
                                    {
                                        ChangeDbType(connectvalue, idOldValue);
                                        needToResetInterface = true;
                                        break;
                                    }
                                default:
                                    break;
                            }
                            break;
                        // Note that ISOonTCP is not in this list.
                        case WizardDbType.TCON_IP_RCV:
                            switch (connType)
                            {
                                case WizardConnectionType.TCP:
                                case WizardConnectionType.UDP:
                                case WizardConnectionType.FDL:
                                case WizardConnectionType.ISO:
                                    {
                                        ChangeDbType(connectvalue, idOldValue);
                                        needToResetInterface = true;
                                        break;
                                    }
                                default:
                                    break;
                            }
                            break;
                        case WizardDbType.TCON_ISOnative:
                            switch (connType)
                            {
                                case WizardConnectionType.ISOonTCP:
                                case WizardConnectionType.TCP:
                                case WizardConnectionType.UDP:
                                case WizardConnectionType.FDL:
                                    {
                                        ChangeDbType(connectvalue, idOldValue);
                                        needToResetInterface = true;
                                        break;
                                    }
                                default:
                                    break;
                            }
                            break;
                        case WizardDbType.TCON_FDL:
                            switch (connType)
                            {
                                case WizardConnectionType.ISOonTCP:
                                case WizardConnectionType.TCP:
                                case WizardConnectionType.UDP:
                                case WizardConnectionType.ISO:
                                    {
                                        ChangeDbType(connectvalue, idOldValue);
                                        needToResetInterface = true;
                                        break;
                                    }
                                default:
                                    break;
                            }
                            break;
                        // Parameter-type blocks are never replaced. They only trigger the
                        // interface reset below.
                        case WizardDbType.TCON_Par:
                        case WizardDbType.TCON_Param:
                            {
                                needToResetInterface = true;
                                break;
                            }
                        default:
                            break;
                    }
                }

                // now update WTC data object with new model data
                Service.EditorSupport.PropertyAdapterHandlerDecorator.PropertyAdapterHandler.SetLocalInterface(null, selectedInterface);

                // After a reset, the remote address and connection type are written again. The
                // remote block is adjusted only for a specific remote target, and replacement
                // blocks are removed from the connection data lists.
                if (needToResetInterface)
                {
                    SetRemoteAddress(Service.EditorSupport.DataContainer.DataObjectLocal);

                    if (dc.DataObjectLocal != null)
                    {
                        dc.DataObjectLocal.SetValue<WizardConnectionType>("connectiontype", connType);
                    }

                    if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
                    {
                        SetRemoteDbForConnType();
                    }
                    PersistenceManager.RemoveReplacementDbsFromConnectionDataLists(Service, dc.LocalTarget,
                        Service.RemoteTarget.Target);

                    needToSetId = true;
                }
            }

            // A reset returns here, so the storage is reset only when no reset happened.
            if (needToSetId)
            {
                return;
            }

            SetLocalStorage(moreSettingsButton, new WizardListElementStorage((string)null));
        }

        

        /// <summary>
        /// Replaces the local block with one of the type required by the container's connection
        /// type. The id is kept, and the active-establishment flag becomes 1 for UDP and 0
        /// otherwise.
        /// </summary>
        private void ChangeDbType(string connectParam, ushort valueFromId)
        {
            IWizardDataContainer dc = Service.EditorSupport.DataContainer;
            ICoreObject tobj = dc.DataObjectLocal.ConnPoint;
            // The handler must be detached before deletion and attached again to the new LocalUdt
            // afterwards. Otherwise events would keep going to the deleted block.
            Service.BlockService.RemoveBlockEventHandler(Service.LocalUdt.GetTarget());
            CommandDeleteDB(Service.LocalUdt);
            // The block type comes from dc.ConnectionType and not from the connection type passed
            // to SetLocalDBForConnType.
            string connDbType = WizardUtilities.GetConnDbTypeForProtocol(Service, dc.ConnectionType);

            ICoreObject db = Service.BlockService.CreateLocalUdtDb(connectParam, connDbType);
            IWizardDataObject newDataObject = WizardDataObject.CreateDataObject(Service, db, DataLayerPartner.Local, tobj, true);
            Service.SetLocalDataObject(newDataObject);

            Service.BlockService.InstallBlockEventHandler(Service.LocalUdt.GetTarget());
            // The interface is read from the new block before the parameters are set. ADDR is
            // cleared, unlike in the UDP path, which sets it to the block name.
            Service.SetInterfaceFromDataObject(newDataObject);

            Service.SetParam_CONNECT(connectParam);
            Service.SetParam_ID((int)valueFromId);
            Service.SetParam_ADDR(string.Empty);

            dc.DataObjectLocal.SetValue<ushort>("id", valueFromId);
            // Active-establishment dependencies are recalculated after this flag is written.
            dc.DataObjectLocal.SetValue<int>("activeestablished", dc.ConnectionType == WizardConnectionType.UDP ? 1 : 0);

            Service.AdapterUtilities.DependenciesActiveEstablishment();
        }
        
        /// <summary>
        /// Create an Udt storage or return existing one
        /// </summary>
        /// <param name="target">Target to get Udts of</param>
        /// <param name="globalDbName">Udt name to look for</param>
        /// <param name="asLocalDb">do not create/try to get global Udt db, but local database for global Udt</param>
        /// <returns>Storage object</returns>
        internal ICoreObject CreateGlobalDB(ICoreObject target, string globalDbName, bool asLocalDb)
        {
            // A null target or a name that cannot be used for a block gives null, and callers then
            // bind a data object to null.
            if (target == null || !Service.BlockService.IsBlockNameUsable(globalDbName))
            {
                return null;
            }

            // An existing block found by absolute name wins over a type of the same name. Only if
            // neither exists is a new GLOBAL block created.
            ICoreObject globalDb = Service.BlockService.TryToGetBlockByAbsoluteName(target, globalDbName)
                                  ?? Service.BlockService.TryToGetUdt(target, globalDbName);
            if(globalDb != null)
                return globalDb;
            
            return asLocalDb
                ? Service.BlockService.CreateLocalUdtDb(globalDbName, "GLOBAL")
                : Service.BlockService.CreateRemoteUdtDb(globalDbName, "GLOBAL");
        }

        /// <summary>
        /// Get list of possible Connection Structure variables for the DropDown in TCON_Support.RemDataUDT
        /// </summary>
        /// <param name="context">Type converter context.</param>
        /// <returns>Standard values collection.</returns>
        public TypeConverter.StandardValuesCollection GetRemoteUdtList(ITypeDescriptorContext context)
        {
            // Candidates exist only for a specific remote target with a known target object. Any
            // other case gives an empty list.
            if (Service.RemoteTarget.Target != null && Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
            {
                return new TypeConverter.StandardValuesCollection(
                    GetUdtList(Service.EditorSupport.DataContainer.RemoteTarget.Target, true, true));
            }
            return new TypeConverter.StandardValuesCollection(new List<WizardListElementStorage>(0));
        }

        /// <summary>
        /// Get list of possible Connection Structure variables for the DropDown in TCON_Support.LocDataUDT
        /// </summary>
        /// <param name="context">Type converter context.</param>
        /// <returns>Standard values collection.</returns>
        public TypeConverter.StandardValuesCollection GetLocalUdtList(ITypeDescriptorContext context)
        {
            IWizardDataContainer dc = Service.EditorSupport.DataContainer;
            IWizardDataObject local = dc.DataObjectLocal;

            // The second flag is true unless the remote target is AnyComputingStation. The two
            // enum values are compared by their underlying byte values.
            List<WizardListElementStorage> luList
                = GetUdtList(dc.LocalTarget,
                    ((byte)dc.RemoteTarget.TargetType != (byte)WizardControllerTargetType.AnyComputingStation),
                    true);

            // In configured-connection mode, the current block is not added to the list.
            if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
            {
                return new TypeConverter.StandardValuesCollection(luList);
            }

            if (local == null)
            {
                return new TypeConverter.StandardValuesCollection(luList);
            }

            ICoreObject udt = local.CoreObject;
            // The current local block is added when no list entry refers to the same object, so
            // the dropdown can always show the present selection.
            if (luList.Find(x => ReferenceEquals(x.CoreObject, udt)) == null)
            {
                luList.Add(new WizardListElementStorage(udt));
            }
            return new TypeConverter.StandardValuesCollection(luList);
        }

        #region Set/Load of Data depending functions
        /// <summary>
        /// Sets the DataObject
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        internal void SetLocalDataObject(IWizardDataObject dataObject)
        {
            // The data object is stored first, because the three Load methods read it back through
            // the data container.
            m_Service.SetLocalDataObject(dataObject);
            LoadProtocolType();
            LoadLocalInterface();
            LoadRemoteData();

            // The data object must not be null. Its name becomes both the CONNECT and the ADDR
            // parameter.
            string dataObjectName = dataObject.CoreObject.GetName();

            Service.SetParam_CONNECT(dataObjectName);
            Service.SetParam_ADDR(dataObjectName);

            // The cache is cleared before reading the id, so ID reflects the block's current
            // value.
            dataObject.ClearValueCache();

            int idValue = dataObject.GetValue<int>("id");
            Service.SetParam_ID(idValue);

            // CONT is set to "true" for any block that is not a configured connection block, or
            // that is a global block. For a configured, non-global block it keeps its current
            // value.
            if (!dataObject.IsConfiguredConnectionDb)
            {
                Service.SetParam_CONT("true");
            }
            else if (dataObject.IsGlobalDb)
            {
                Service.SetParam_CONT("true");
            }

            // Dependent adapters and the remote data values are refreshed after all parameters are
            // set. The TADDR values are written last.
            Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
            Service.AdapterUtilities.DependenciesProtocolTypeInvalidateOnly();
            Service.BlockService.UpdateRemoteDataObjectValues();
            dataObject.DataManager.SetTaddrValues();
        }

        /// <summary>
        /// Load local TCP storage and data object.
        /// </summary>
        internal void LoadLocalStorage()
        {
            // A missing connect block leaves the wizard with no local data object.
            ICoreObject co = Service.EditorSupport.GetConnectUdt();

            if (co == null)
            {
                Service.InitLocalDataObject(null);
            }
            else
            {
                // An unsupported block structure returns without changing the current local data
                // object or creating a business logic object.
                if (!WizardBlockService.IsBlockStructureSupported(co))
                {
                    return;
                }
                Service.InitLocalDataObject(co);
            }

            // The business logic object is created once and is kept even when the connect block
            // changes later.
            if (LocalTobObject == null && co != null)
            {
                LocalTobObject = new TOBusinessLogicObject(co, Service.EditorSupport);
            }
        }

        internal void LoadProtocolType()
        {
            // With no local data object, AdapterSelectedConnType keeps its previous value.
            IWizardDataObject dataObject = Service.EditorSupport.DataContainer.DataObjectLocal;
            if (dataObject == null)
            {
                return;
            }
            // The stored connection type becomes the adapter's selection, so the UI follows the
            // block's value.
            WizardConnectionType connectionType = dataObject.GetValue<WizardConnectionType>("connectiontype");
            AdapterSelectedConnType = connectionType;
        }
        #endregion
    }
}
