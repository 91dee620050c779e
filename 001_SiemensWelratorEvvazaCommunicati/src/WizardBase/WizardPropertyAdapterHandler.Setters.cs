/*
 * Handles the connection wizard's property setters: protocol type, storage, configuration mode,
 * remote partner, local and remote addresses, and the local interface. Each setter reads the
 * shared data container from Service.EditorSupport. It writes values into the local or remote data
 * object, then asks Service.AdapterUtilities to refresh the dependent UI adapters.
 * AdapterSelectedConnType, LocalInterface and RemoteInterface are state shared by these methods.
 * For example, SetProtocolType stores the chosen type first, and SetAddress falls back to it when
 * the data object still reports Unknown. SetRemotePartner calls the other setters in a fixed
 * order: it resets the service, forces UDP for broadcast or multicast, derives the remote address,
 * then relinks the data objects in a finally block.
 */
using System;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
  /// <summary>
  /// This part of the WizardPropertyAdapterHandler class includes methods to handle the connection parameters.
  /// </summary>
  internal abstract partial class WizardPropertyAdapterHandler : IWizardPropertyAdapterHandler, IDisposable, IServiceProvider
  {
    #region IWizardPropertyAdapterHandler Member

    #region Handler for protocol type

    /// <summary>
    /// Sets the type of the protocol.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public void SetProtocolType(IWizardPropertyAdapterBase adapter, object propertyValue)
    {
      // The "as" cast gives null for any value that is not a protocol list element. The null is
      // only rejected after the data-layer check, so SetProtocolTypeNoDataLayer can receive null.
      WizardListElementProtocol wlProt = propertyValue as WizardListElementProtocol;
      IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;

      // With no local data object there is nothing to rewrite here, so the no-data-layer variant
      // handles the request alone.
      if (dataContainer.DataObjectLocal == null)
      {
        SetProtocolTypeNoDataLayer(wlProt);
        return;
      }

      if (wlProt == null)
      {
        return;
      }

      if (adapter != null)
      {
        // The adapter is flagged as changed before any later early return, so even a no-op
        // selection marks it.
        adapter.AdapterChanged = true;
      }

      WizardListElementConfigurationMode wlConfig = null;
      // If the configuration-mode adapter is missing, wlConfig stays null. Every test for
      // UseProgrammableDataBlocks below then fails.
      IWizardPropertyAdapterBase confAdapter = Service.BasePropertyContainer["TechFunc.ConfigurationMode"] as IWizardPropertyAdapterBase;

      if (confAdapter != null)
      {
        wlConfig = GetConfigurationMode(confAdapter);
      }

      // The stored type is cast straight from the data object, so it must hold a
      // WizardConnectionType value.
      WizardConnectionType prevConnType = (WizardConnectionType)dataContainer.DataObjectLocal.GetValue("connectiontype");
      WizardConnectionType newConnType = wlProt.WizardConnectionType;
      // Returns only when the cached selection, the stored type and the new type all agree. A
      // cached value that matches while the stored one differs still leads to a rewrite.
      if ((AdapterSelectedConnType == newConnType) && (AdapterSelectedConnType == prevConnType))
      {
        return;
      }

      // Stored before any data-object write. SetAddress reads this value whenever the data
      // object's connectiontype is still Unknown.
      AdapterSelectedConnType = newConnType;

      // Type-safe DBs go through the DB-subtype switch. Other DBs take the else branch, which
      // writes connectiontype directly.
      if (dataContainer.DataObjectLocal.IsTypeSafeDb)
      {
        // Applies only to a real change to UDP while programmable data blocks are in use.
        // Switching back from UDP to another type falls into the subtype switch instead.
        if (newConnType != prevConnType && newConnType == WizardConnectionType.UDP && wlConfig != null
            && wlConfig.ConfigurationMode == WizardConfigurationModeType.UseProgrammableDataBlocks)
        {
          //UDP connections can be established using a type safe program S7 DB without using adapt interface and partner.
          //-> SINEC socket is then used
          //-> change DB to TCON_DP

          SetLocalDBForConnType(WizardConnectionType.UDP, "");

          //Update OB82/86/87 code
          if (dataContainer.DataObjectLocal != null)
          {
            dataContainer.DataObjectLocal.SetValue("connectiontype", newConnType); //required for setting TADDR-source (DB: TADDR source guthaben/extern)
            // Runs after the connectiontype write above, so the TADDR values are derived from the
            // new type.
            dataContainer.DataObjectLocal.DataManager.SetTaddrValues();
            if (dataContainer.DataObjectRemote != null)
            {
              // The remote data object is refreshed only when it exists, keeping both ends in
              // step.
              Service.BlockService.UpdateRemoteDataObjectValues();
            }
          }
          Service.AdapterUtilities.DependenciesProtocolType();
          return;
        }
        else
        {
          //Connection type change for Program S7 DBs or broadcast or multicast
          switch ((dataContainer.DataObjectLocal).GetDbSubType())
          {
            // Plain DBs and RFC TCONs accept the four listed types. Any other type, such as
            // ISOonTCP, breaks out to the final dependency check at the end.
            case "DB":
            case "TCON_IP_RFC":
              switch (newConnType)
              {
                case WizardConnectionType.TCP:
                case WizardConnectionType.UDP:
                case WizardConnectionType.FDL:
                case WizardConnectionType.ISO:
                //Control for connection DB change necessary. 
                if (newConnType != prevConnType)
                {
                  // The local DB is replaced only on a real type change. Dependencies are
                  // refreshed either way.
                  SetLocalDBForConnType(newConnType);
                }
                Service.AdapterUtilities.DependenciesProtocolType();
                return;
            }
              break;

            // For this subtype, TCP is handled only when the previous type was UDP. ISOonTCP, FDL
            // and ISO are handled in the inner switch, and everything else breaks out.
            case "TCON_IP_v4":
            if (newConnType == WizardConnectionType.TCP)
            {
              if (prevConnType == WizardConnectionType.UDP)
              {
                if (newConnType != prevConnType)
                {
                  SetLocalDBForConnType(newConnType);
                }
                Service.AdapterUtilities.DependenciesProtocolType();
                return;
              }
            }
            else
            {
              switch (newConnType)
              {
                case WizardConnectionType.ISOonTCP:
                case WizardConnectionType.FDL:
                case WizardConnectionType.ISO:
                  if (newConnType != prevConnType)
                  {
                    SetLocalDBForConnType(newConnType);
                  }
                  Service.AdapterUtilities.DependenciesProtocolType();
                  return;
            }
            }
              break;

            // Configured connections in programmable-DB mode are left untouched. Otherwise the
            // CONNECT parameter and local data object are reset before the configured connection
            // is looked up again.
            case "TCON_Configured":
            if (wlConfig != null && wlConfig.ConfigurationMode == WizardConfigurationModeType.UseProgrammableDataBlocks)
            {
              return;
            }

            Service.SetParam_CONNECT(string.Empty);
            Service.InitLocalDataObject(null);
            ICoreObject remoteNode = null;
              if (Service.RemoteTarget != null)
              {
                remoteNode = Service.RemoteTarget.Target;
              }

            // Looks up the configured connection for the new type. remoteNode may be null when no
            // remote target is set.
            IConnInfo conInfo = WizardConfiguredConnectionUtilities.GetConfiguredConnectionTypeInfo(Service, remoteNode, newConnType);

              if (conInfo != null)
              {
                // Example: TCP to UDP with both types known resets the service and re-enters
                // SetProtocolType with the same arguments, then refreshes the UI. A change from or
                // to Unknown skips the reset.
                if (newConnType != prevConnType && newConnType != WizardConnectionType.Unknown
                && prevConnType != WizardConnectionType.Unknown)
                {
                  dataContainer.DataObjectLocal?.ClearValueCache();
                  Service.ResetService(Service.LocalUdt, false);

                  SetProtocolType(adapter, propertyValue);
                  Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                  Service.AdapterUtilities.SetSections(newConnType);
                  return;
                }

                // Reached when the type did not change or one side is Unknown. The UI is refreshed
                // without a reset.
                Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
                Service.AdapterUtilities.SetSections(newConnType);

              // The connection point and interfaces are bound only when the configured connection
              // has a local point. The two interface calls differ only in their second argument.
              if (conInfo.LocalConnPoint != null)
                {
                    dataContainer.DataObjectLocal.SetConfiguredConnPoint(conInfo);
                    GetInterfaceFromConfiguredConnection(conInfo, true, true);
                    GetInterfaceFromConfiguredConnection(conInfo, false, true);
                }
              }

              break;

            default:
              break;
          }
        }
      }
      else
      {
        // Non-type-safe DBs take the new type as-is, with no DB replacement.
        dataContainer.DataObjectLocal.SetValue("connectiontype", newConnType);

        // The remote side is updated as well only for a specific remote CPU that supports
        // type-safe DBs and already has a type-safe remote data object.
        if ((Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
            && (WizardUtilities.CpuSupportsTypeSafeDBs(Service.RemoteTarget.Target))
            && (dataContainer.DataObjectRemote != null)
            && (dataContainer.DataObjectRemote.IsTypeSafeDb))
        {
          SetProtocolTypeRemoteTypeSafePlc(newConnType);
        }

        Service.AdapterUtilities.DependenciesProtocolType();

        // The remote data object values are refreshed unconditionally on this path.
        Service.BlockService.UpdateRemoteDataObjectValues();
        return;
      }

      // Reached only through the break statements of the type-safe subtype switch. The
      // dependencies are refreshed if the type actually changed.
      if (newConnType != prevConnType && dataContainer.DataObjectLocal != null)
      {
        Service.AdapterUtilities.DependenciesProtocolType();
      }
    }

    #endregion Handler for protocol type

    #region Handler for storage type

    /// <summary>
    /// Sets the local storage.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    public void SetLocalStorage(IWizardPropertyAdapterBase adapter, WizardListElementStorage propertyValue)
    {
      // The strategy does the storage change. The finally block refreshes validation and
      // auto-delete even if it throws.
      try
      {
        m_ConfigurationStrategy.SetLocalStorage(propertyValue);
      }
      finally
      {
        //Validation Status Update for TCONs is done here
        ITreeNodeValidationManager validationManager = Service.EditorSupport.ValidationManagerConnection;
        if (validationManager != null)
        {
          // Validation is switched off while dependent validations are updated, then switched back
          // on.
          validationManager.CanDoValidation = false;
          validationManager.UpdateDepensValidation();
          validationManager.CanDoValidation = true;
        }

        // Marks the local UDT's DB for auto-delete after every storage change.
        WizardUtilities.SetAutoDeleteDb(Service.LocalUdt, true);
      }
    }

    #endregion Handler for storage type

    #region Handler for configuration mode

    /// <summary>
    /// Sets the configuration mode.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    public void SetConfigurationMode(IWizardPropertyAdapterBase adapter, WizardListElementConfigurationMode propertyValue)
    {
      // object.Equals compares the boxed mode with the new one. A null property value yields null
      // here and is rejected below.
      if (Equals(m_Service.EditorSupport.DataContainer.ConfigurationMode, propertyValue?.ConfigurationMode))
      {
        return;
      }

      ICoreObject remoteNode = null;
      bool enableTcpSupport = false;
      IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;
      if (Service.RemoteTarget != null)
      {
        remoteNode = Service.RemoteTarget.Target;
      }

      if (propertyValue == null)
      {
        return;
      }

      WizardConfigurationModeType newConfig = propertyValue.ConfigurationMode;

      // Switches the mode first. The switch below then reads WizardConfigurationMode rather than
      // newConfig.
      ChangeConfigurationMode(newConfig);

      if (remoteNode != null)
      {
        // TCP support is enabled only when the remote CPU lacks type-safe DB support. Without a
        // remote node it stays false.
        enableTcpSupport = !WizardUtilities.CpuSupportsTypeSafeDBs(Service.RemoteTarget.Target);
      }

      if (newConfig != WizardConfigurationModeType.UseProgrammableDataBlocks)
      {
        // Mode-dependent values are reset on every switch away from programmable data blocks.
        ResetConfigurationModeDependentValues();
      }

      switch (WizardConfigurationMode)
      {
        case WizardConfigurationModeType.UseProgrammableDataBlocks:

          dataContainer.DataObjectLocal?.ClearValueCache();
          // The selection is cleared so the next protocol-type set is never skipped as unchanged.
          AdapterSelectedConnType = WizardConnectionType.Unknown;

          Service.ResetService(Service.LocalUdt, enableTcpSupport);

          ChangeLabel();
          Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
          break;
        case WizardConfigurationModeType.UseConfiguredConnection:
          // Configured connections need a remote node or a known remote target type. Otherwise
          // nothing is reset.
          if (remoteNode != null || (Service.RemoteTarget != null && Service.RemoteTarget.TargetType != WizardControllerTargetType.Unknown))
          {
            dataContainer.DataObjectLocal?.ClearValueCache();
            Service.ResetService(Service.LocalUdt, false);

            ChangeLabel();

            // Example: a broadcast target forces UDP. A specific target with no selection gets
            // TCP, and an already chosen type is kept.
            if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast
                || Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
            {
              AdapterSelectedConnType = WizardConnectionType.UDP;
            }
            if (AdapterSelectedConnType == WizardConnectionType.Unknown)
            {
              AdapterSelectedConnType = WizardConnectionType.TCP;
            }

            Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
          }

          break;
      }
    }

    #endregion Handler for configuration mode

    #region Handler for remote address

    /// <summary>
    /// Sets the remote address based on remote target type.
    /// </summary>
    protected void SetRemoteAddressBasedOnRemoteTargetType()
    {
      // Needs a service, a remote target and a local data object. Otherwise the address stays as
      // it is.
      if ((Service == null) || (Service.RemoteTarget == null) || (Service.EditorSupport.DataContainer.DataObjectLocal == null))
      {
        return;
      }

      IWizardPropertyAdapterBase addressToSet = Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressPartner");

      switch (Service.RemoteTarget.TargetType)
      {
        // Multicast targets get a fixed default group address.
        case WizardControllerTargetType.Multicast:
          {
            // set the multicast address as default
            SetRemoteAddress(addressToSet, "224.0.1.0");
            return;
          }

        case WizardControllerTargetType.Broadcast:
          // Without a local interface, no subnet is known, so a fixed default broadcast address is
          // used.
          if (LocalInterface == null)
          {
            SetRemoteAddress(addressToSet, "192.168.0.255");
            return;
          }

          // The broadcast address is computed from the local interface's network configuration.
          // The fixed default is used when that yields nothing.
          string remoteAddress = Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(Service.EvvazaBasicsFacade.GetConfigObject(LocalInterface.Node));
          if (string.IsNullOrEmpty(remoteAddress))
          {
            remoteAddress = "192.168.0.255";
          }

          SetRemoteAddress(addressToSet, remoteAddress);
          return;

        // Unspecific partners have no address, so the field is cleared.
        case WizardControllerTargetType.Unspecific:
          {
            SetRemoteAddress(addressToSet, string.Empty);
            break;
          }

        default:
          // Specific and other target types derive the address from the data object via the other
          // overload.
          SetRemoteAddress(Service.EditorSupport.DataContainer.DataObjectLocal);
          break;
      }
    }

    /// <summary>
    /// Sets the protocol type to udp if broadcast or multicast remote target type.
    /// </summary>
    protected void SetProtocolTypeToUdpIfBroadcastOrMulticastRemoteTargetType()
    {
      // Only broadcast and multicast targets force UDP. Other targets keep their protocol.
      if (Service?.RemoteTarget == null)
      {
        return;
      }
      ITService service = Service;
      if (service.RemoteTarget.TargetType != WizardControllerTargetType.Broadcast && service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast)
      {
        return;
      }

      // Set before the data-object check, so the selection holds even when no local data object
      // exists yet.
      AdapterSelectedConnType = WizardConnectionType.UDP;

      if (service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        return;
      }

      // When the stored type is already UDP, SetProtocolType is not called again.
      if ((WizardConnectionType)service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype") == WizardConnectionType.UDP)
      {
        return;
      }

      IWizardPropertyAdapterBase protocolTypeAdapter = service.GetDictionaryPropertyAdapter("TechFunc.ProtocolType");

      // Goes through the full SetProtocolType path, so DB replacement and dependency updates
      // happen as for a user selection.
      SetProtocolType(protocolTypeAdapter, new WizardListElementProtocol(WizardConnectionType.UDP, service));
    }

    /// <summary>
    /// Gets the local target.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <returns>The display with of the local target.</returns>
    public string GetLocalTarget(IWizardPropertyAdapterBase adapter)
    {
      // For an H CPU, the parent object's display name is shown instead of the CPU's.
      return Service.Navigation.GetDisplayNameFromTarget(WizardUtilities.IsHCpu(Service.EditorSupport.DataContainer.LocalTarget)
                                                           ? Service.EditorSupport.DataContainer.LocalTarget.GetParent()
                                                           : Service.EditorSupport.DataContainer.LocalTarget);
    }

    /// <summary>
    /// Sets the remote address.
    /// </summary>
    /// <param name="dataObject">The data object which should be updated.</param>
    public virtual void SetRemoteAddress(IWizardDataObject dataObject)
    {
      // An interface with an invalid ID blocks any address update.
      if ((RemoteInterface != null) && (RemoteInterface.Status == WizardInterfaceStatusType.InvalidId))
      {
        return;
      }

      if (dataObject == null)
      {
        return;
      }

      // Only specific, broadcast and multicast targets write an address. Other target types leave
      // the data object unchanged.
      switch (Service.RemoteTarget.TargetType)
      {
        case WizardControllerTargetType.Specific:
          ICoreObject remoteCoreObject;
          // With a known remote interface, its node is used. Without a node, the address stored in
          // the local DB is tried, then the target's first Ethernet node.
          if (RemoteInterface != null)
          {
            WizardListElementInterface remoteInterface = RemoteInterface;
            if (remoteInterface?.Node != null)
            {
              remoteCoreObject = remoteInterface.Node;
            }
            else
            {
              //simply use the once the LocalDbRemoteAddress lead to a valid interface
              remoteCoreObject = Service.Utilities.GetRemoteInterfaceNodeFromLocalDbRemoteAddress(out _)
                                 ?? WizardNavigation.GetFirstEthernetNode(Service.RemoteTarget.Target);
            }
          }
          else
          {
            //Check for db->rem_staddr, take the "nearest" node on the first subnet of the remote target
            //try to use the remoteAddress to find an appropriate subnet
            remoteCoreObject = Service.Utilities.GetRemoteInterfaceNodeFromLocalDbRemoteAddress(out var useClusterIp);

            // No node matched the DB's remote address. The address string read from the UDT DB is
            // mapped to a node of the remote target instead.
            if (remoteCoreObject == null)
            {
              //take the remoteAddress of the dataobject to compute the matching node
              string addressString = GetRemoteAddressFromUdtDb(Service.EditorSupport.DataContainer.DataObjectLocal);
              if (!string.IsNullOrEmpty(addressString))
              {
                byte[] addressByteArray = WizardAddressUtilitiesIp.ConvertToByteArray(addressString);
                remoteCoreObject = WizardUtilities.GetNodeForAddress(Service.RemoteTarget.Target, addressByteArray, out useClusterIp);

                if (remoteCoreObject != null)
                {
                  //databind interface information
                  NamedValueMamber nvm = new NamedValueMamber(Service.Utilities.GetMiscAccName(remoteCoreObject), Service.Utilities.InterfaceStringBuilder(remoteCoreObject));
                  // A match also becomes the remote interface, carrying the cluster-IP flag found
                  // for that address.
                  RemoteInterface = new WizardListElementInterface(remoteCoreObject, nvm, useClusterIp);
                }
              }
              if (remoteCoreObject == null)
              {
                // Last fallback: the first Ethernet node of the remote target.
                remoteCoreObject = WizardNavigation.GetFirstEthernetNode(Service.RemoteTarget.Target);
              }
            }
          }

          IWizardPropertyAdapterBase useClusterIpRemoteAdapter = Service.GetDictionaryPropertyAdapter("TechFunc.UseClusterIpRemote");
          var clusterIpValue = useClusterIpRemoteAdapter.Value;
          // A null adapter value counts as false, so the plain IP address is used.
          bool enableClusterIp = clusterIpValue != null && (bool)clusterIpValue;

          SetAddress(remoteCoreObject, dataObject, enableClusterIp);
          break;
        case WizardControllerTargetType.Broadcast:
        case WizardControllerTargetType.Multicast:
          // The local node may stay null. The network configuration is then skipped and the fixed
          // default is used.
          ICoreObject localNode = null;
          if (Service.EditorSupport.DataContainer.LocalInterface != null)
          {
            localNode = Service.EditorSupport.DataContainer.LocalInterface.Node;
          }

          IConfigBase networkConfig = null;
          if (localNode != null)
          {
            networkConfig = Service.EvvazaBasicsFacade.GetConfigObject(localNode);
          }

          string remoteAddressString = string.Empty;

          switch (Service.RemoteTarget.TargetType)
          {
            case WizardControllerTargetType.Broadcast:
              if (networkConfig != null)
              {
                // read the remote broad cast ip
                remoteAddressString = Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(networkConfig);
              }

              if (string.IsNullOrEmpty(remoteAddressString))
              {
                remoteAddressString = "192.168.0.255";
              }
              break;

            case WizardControllerTargetType.Multicast:
              // Multicast reads the address from the UDT DB. An empty or non-multicast address is
              // replaced by the fixed multicast default.
              remoteAddressString = GetRemoteAddressFromUdtDb(null);
              if (string.IsNullOrEmpty(remoteAddressString) || !WizardAddressUtilitiesIp.IsValidMulticast(remoteAddressString))
              {
                remoteAddressString = "224.0.1.0";
              }
              break;
          }

          // The address is written as a string on this path.
          dataObject.SetValue("remoteaddress", remoteAddressString);
          break;
      }
    }

    /// <summary>
    /// Sets the remote address.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    public void SetRemoteAddress(IWizardPropertyAdapterBase adapter, object propertyValue)
    {
      IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;

      if (dataContainer?.DataObjectLocal == null)
      {
        return;
      }

      IWizardDataObject dataObject = dataContainer.DataObjectLocal;

      string addressString = propertyValue as string;
      // Converted once up front. Every branch below writes this byte form or passes the string on.
      byte[] addressByteArray = WizardAddressUtilitiesIp.ConvertToByteArray(addressString);

      // Non-type-safe DBs take the bytes directly in rem_staddr, and nothing else is updated.
      if (!dataObject.IsTypeSafeDb) // program S7 DB or own S7 DB
      {
        dataObject.SetValue("rem_staddr", addressByteArray);
        return;
      }

      // In configured mode, the address goes into the connection itself. Global DBs then also
      // update their adapter and TADDR values.
      if (WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
      {
        var service = Service as WizardBaseService;
        IConnInfo connInfo = null;
        if (dataObject?.DataManager.DbData != null)
        {
          connInfo = dataObject.GetConnInfo();
        }
        if ((connInfo != null) && (service != null))
        {
          // Runs only when both a connection info and a WizardBaseService are available. It passes
          // the fixed argument 6 with the typed address string.
          Service.Utilities.ChangeConnection(service, connInfo, 6, addressString);
        }
        // Setting the other end is already done as a side effect to change the
        // connection in the statement above.
        if (dataObject.IsGlobalDb)
        {
          // The adapter value is set here only when no remote data object exists.
          if ((dataContainer.DataObjectRemote == null) && (adapter != null))
          {
            adapter.Value = propertyValue;
          }
          // An empty or all-zero address is also written to REM_IP_ADDR, but only when DB data is
          // present.
          if (string.IsNullOrEmpty(addressString) || addressString == "0.0.0.0")
          {
            if (dataObject.DataManager.DbData != null)
            {
              dataObject.SetValue("REM_IP_ADDR", addressByteArray);
            }
          }
          // TADDR values are recomputed after any address change on a global DB.
          dataObject.DataManager.SetTaddrValues();
        }
      }
      else
      {
        if (dataObject.IsGlobalDb) // program S7 DB with the new Target_Partner input
        {
          // In programmable mode, only multicast targets store the address in remoteaddress before
          // the TADDR update.
          if (dataContainer.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
          {
            dataObject.SetValue("remoteaddress", addressByteArray);
          }

          if ((dataContainer.DataObjectRemote == null) && (adapter != null))
          {
            adapter.Value = propertyValue;
          }
          dataObject.DataManager.SetTaddrValues();
        }
        else // own S7 DB
        {
          // Own S7 DBs get the bytes in remoteaddress and nothing else.
          dataObject.SetValue("remoteaddress", addressByteArray); // program S7 DB
        }
      }
    }

    /// <summary>
    /// Sets the local address.
    /// </summary>
    public virtual void SetLocalAddress()
    {
      // The local address is written into the remote data object, so it needs a remote partner DB.
      if (Service.EditorSupport.DataContainer.DataObjectRemote == null)
      {
        return;
      }

      ICoreObject localCoreObject = null;
      if (LocalInterface != null)
      {
        var localInterface = LocalInterface;
        if (localInterface == null || localInterface.Status == WizardInterfaceStatusType.InvalidId)
        {
          return;
        }
        if (localInterface.Node != null)
        {
          localCoreObject = localInterface.Node;
        }
      }

      // A null node is passed when there is no local interface. SetAddress then handles only the
      // broadcast case.
      SetAddress(localCoreObject, Service.EditorSupport.DataContainer.DataObjectRemote, LocalInterface != null && LocalInterface.UseClusterIp);
    }

    /// <summary>
    /// Sets the address with node coreobject, data object.
    /// </summary>
    /// <param name="node">The node with interface.</param>
    /// <param name="dataObject">The data object which is updated.</param>
    internal void SetAddress(ICoreObject node, IWizardDataObject dataObject)
    {
      // Uses the plain IP address, never the cluster IP.
      SetAddress(node, dataObject, false);
    }

    /// <summary>
    /// Sets the address with node coreobject, data object and usage of cluster ip address flag.
    /// </summary>
    /// <param name="node">The node with interface.</param>
    /// <param name="dataObject">The data object which is updated.</param>
    /// <param name="useClusterIp">True if cluster ip address of the node should be used; false if the ip address should be used.</param>
    internal void SetAddress(ICoreObject node, IWizardDataObject dataObject, bool useClusterIp)
    {
      if (dataObject == null)
      {
        // A missing data object is a caller error, not a silent no-op.
        throw new ArgumentNullException(nameof(dataObject));
      }

      // Falls back to the adapter's selection when the data object has no type yet.
      WizardConnectionType connectionType = dataObject.GetValue<WizardConnectionType>("connectiontype");
      if (connectionType == WizardConnectionType.Unknown)
      {
        connectionType = AdapterSelectedConnType;
      }

      string stringAddress = string.Empty;
      // A node gives its IP or cluster IP. Without a node, only broadcast targets compute an
      // address, and all others return unchanged.
      if (node != null)
      {
        stringAddress = useClusterIp
                          ? WizardAddressUtilitiesIp.GetNodeClusterIpAddressString(node)
                          : WizardAddressUtilitiesIp.GetAddress(node);
      }
      else if (Service.RemoteTarget?.TargetType == WizardControllerTargetType.Broadcast)
      {
        // Without a local interface or network config, the address stays empty and is converted as
        // empty.
        if (Service.EditorSupport.DataContainer.LocalInterface != null)
        {
          IConfigBase networkConfig = Service.EvvazaBasicsFacade.GetConfigObject(Service.EditorSupport.DataContainer.LocalInterface.Node);
          if (networkConfig != null)
          {
            // "get the remote broad cast address from the ip address, subnet and net mask"
            stringAddress = Service.Utilities.ConnectionService.ConnUtilities.GetRemoteUdpBroadcastAddress(networkConfig);
          }
        }
      }
      else
      {
        return;
      }

      byte[] newAddress = WizardAddressUtilitiesIp.ConvertToByteArray(stringAddress);

      // Type-safe DBs store the address as a string and others as bytes, so both are compared as
      // byte arrays.
      byte[] currentAddress = dataObject.IsTypeSafeDb
                                ? WizardAddressUtilitiesIp.ConvertToByteArray(dataObject.GetValue<string>("remoteaddress"))
                                : dataObject.GetValue<byte[]>("remoteaddress");

      byte[] addressToSet;
      // Example: UDP to a specific partner writes the empty-string conversion, so no fixed partner
      // is stored. Multicast and broadcast keep the computed address.
      if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast)
      {
        addressToSet = newAddress;
      }
      else
      {
        addressToSet = connectionType == WizardConnectionType.UDP && Service.RemoteTarget.TargetType != WizardControllerTargetType.Multicast
                         ? WizardAddressUtilitiesIp.ConvertToByteArray(string.Empty)
                         : newAddress;
      }

      bool addressMustBeUpdated = false;

      // A missing current value or a different length always triggers a write. Otherwise the bytes
      // are compared one by one.
      if (currentAddress == null)
      {
        addressMustBeUpdated = true;
      }
      else
      {
        if (addressToSet.Length == currentAddress.Length)
        {
          for (int i = 0; i < newAddress.Length; i++)
          {
            if (addressToSet[i] != currentAddress[i])
            {
              addressMustBeUpdated = true;
              break;
            }
          }
        }
        else
        {
          addressMustBeUpdated = true;
        }
      }

      if (!addressMustBeUpdated)
      {
        return;
      }

      // Written only when different, avoiding needless change notifications on the data object.
      dataObject.SetValue("remoteaddress", addressToSet);
    }

    /// <summary>
    /// Gets the local node core object.
    /// </summary>
    /// <returns>The local node core object.</returns>
    internal ICoreObject GetLocalNodeCoreObject()
    {
      // The result is read from the LocalInterface property. It is null when no interface is set.
      GetLocalInterface(Service.GetDictionaryPropertyAdapter("TechFunc.InterfaceListLocal"));
      return LocalInterface?.Node;
    }

    /// <summary>
    /// Sets the remote partner.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public void SetRemotePartner(IWizardPropertyAdapterBase adapter, object propertyValue)
    {
      try
      {
        // A string value, such as free text, is ignored. Any other type that is not a target
        // element throws on the cast, and the finally block still runs.
        if (propertyValue is string)
          return;

        WizardListElementTarget newTarget = (WizardListElementTarget) propertyValue;

        // The same target and type mean nothing changed.
        if (Equals(newTarget.Target, Service.RemoteTarget.Target) && newTarget.TargetType == Service.RemoteTarget.TargetType)
          return;

        // Configured connections and broadcast or multicast targets take a full reset path instead
        // of the TCON path below.
        if (WizardBlockUtilities.GetDbType(Service.LocalUdt) == "TCON_Configured"
            || WizardConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection || newTarget.IsBroadcast || newTarget.IsMulticast)
        {
          Service.EditorSupport.DataContainer.DataObjectLocal?.ClearValueCache();

          // The interface is cleared before the new target is set. It is re-determined only after
          // the reset, UDP forcing and address setup have run.
          RemoteInterface = null;

          Service.RemoteTarget = new WizardControllerTarget(newTarget.Target, newTarget.TargetType);
          Service.InitRemoteDataObject(null);

          Service.ResetService(Service.LocalUdt, false);

          SetProtocolTypeToUdpIfBroadcastOrMulticastRemoteTargetType();

          SetRemoteAddressBasedOnRemoteTargetType();

          RemoteInterface = DetermineInterfaceFromWizardConfig(false);

          Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
          Service.AdapterUtilities.DependenciesProtocolType();
          return;
        }

        // TCON
        Service.RemoteTarget = new WizardControllerTarget(newTarget.Target, newTarget.TargetType);
        // An Unknown target stops here, after RemoteTarget has already been replaced.
        if (Service.RemoteTarget.TargetType == WizardControllerTargetType.Unknown)
        {
          return;
        }

        RemoteInterface = null;

        // When the local interface check fails, the interface is re-determined from the wizard
        // config and its ID is written to the local DB.
        if (!Service.Utilities.CheckLocalInterface())
        {
          LocalInterface = DetermineInterfaceFromWizardConfig(true);

          // databind interface information
          if (LocalInterface != null)
          {
            SetInterfaceId(LocalInterface, Service.EditorSupport.DataContainer.DataObjectLocal);
          }
        }
        ICoreObject remote = Service.RemoteTarget.Target;
        // Targets that are deleted or being deleted stop the update. The finally block still
        // relinks the data objects.
        if (remote?.IsDeleted == true || remote?.IsDeleting == true)
        {
          return;
        }

        ICoreObject local = Service.EditorSupport.DataContainer.LocalTarget;
        if (local?.IsDeleted == true || local?.IsDeleting == true)
        {
          return;
        }

        Service.InitRemoteDataObject(null);

        // The previous local interface is kept so its cluster-IP flag survives re-determination
        // when the interface name is unchanged.
        WizardListElementInterface tempLocalInterface = LocalInterface;

        Service.AdapterUtilities.UpdateUiPropertiesProtocolTypeAdapter();

        DetermineAndSetInterfacesFromWizardConfig();

        if ((LocalInterface?.NamedDescription?.Name == tempLocalInterface?.NamedDescription?.Name) && (LocalInterface != null && tempLocalInterface != null))
        {
          LocalInterface.UseClusterIp = tempLocalInterface.UseClusterIp;
        }

        SetProtocolTypeToUdpIfBroadcastOrMulticastRemoteTargetType();

        SetRemoteAddressBasedOnRemoteTargetType();

        Service.BlockService.UpdateRemoteDataObjectValues();

        Service.AdapterUtilities.UpdateUiPropertiesUDTDependentAdapters();
        Service.AdapterUtilities.DependenciesProtocolType();

        //disable cluster ip address flag for H CPUs
        if (WizardUtilities.IsHCpu(remote))
        {
          // For an H CPU partner, the cluster-IP adapter is disabled and hidden, if it exists and
          // has this adapter type.
          WizardPropertyAdapterBase<object> useClusterIpRemoteAdapter = Service.ConnectorService.EditorSupport.EditorSupportBaseProperties["TechFunc.UseClusterIpRemote"] as WizardPropertyAdapterBase<object>;
          if (useClusterIpRemoteAdapter != null)
          {
            useClusterIpRemoteAdapter.Enable = false;
            useClusterIpRemoteAdapter.Browsable = false;
          }
        }
      }
      finally
      {
        // Runs on every exit path: it relinks local and remote data objects, clears the cache and
        // refreshes the configuration-mode adapter.
        IWizardDataContainer dataContainer = Service.EditorSupport.DataContainer;
        if (dataContainer.DataObjectLocal != null)
        {
          dataContainer.DataObjectLocal.UpdateLinks(dataContainer.DataObjectRemote, dataContainer.RemoteTarget);
          dataContainer.DataObjectLocal.ClearValueCache();
        }

        Service.AdapterUtilities.UpdateUiPropertiesConfigurationModeAdapter();
      }
    }

    #endregion Handler for remote address
    #endregion

    #region Property Adapters

    #region Local Interface Property Adapter

    /// <summary>
    /// Gets the local interface.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <returns>The local interface.</returns>
    public WizardListElementInterface GetLocalInterface(IWizardPropertyAdapterBase adapter)
    {
      // A set interface always wins. The later steps only compute a fallback and never assign
      // LocalInterface.
      if (LocalInterface != null)
      {
        return LocalInterface;
      }

      // The adapter must implement IPropertyAdapter. Otherwise the cast throws.
      TypeConverter.StandardValuesCollection localInterfaces = (TypeConverter.StandardValuesCollection)((IPropertyAdapter)adapter).TypeConverter.GetStandardValues();

      if (localInterfaces == null)
      {
        return null;
      }

      // With no interfaces on a known local target, the unset (null) LocalInterface is returned.
      if (localInterfaces.Count < 1
          && (!IsUnknownTarget(Service.EditorSupport.DataContainer.LocalTarget)))
      {
        return LocalInterface;
      }

      // Without a local data object, the interface is derived from the wizard config.
      if (Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        return DetermineInterfaceFromWizardConfig(true);
      }

      // An interface stored in the DB takes priority over the first list entry.
      WizardListElementInterface localInterfaceFromDb = Service.Utilities.GetInterfaceFromDb(Service.EditorSupport.DataContainer.DataObjectLocal);

      if (localInterfaceFromDb != null)
      {
        return localInterfaceFromDb;
      }

      // Falls back to the first standard value. A non-interface entry gives the current
      // LocalInterface.
      return localInterfaces[0] as WizardListElementInterface ?? LocalInterface;
    }

    /// <summary>
    /// Sets the local interface.
    /// </summary>
    /// <param name="adapter">The adapter.</param>
    /// <param name="propertyValue">The property value.</param>
    public void SetLocalInterface(IWizardPropertyAdapterBase adapter, object propertyValue)
    {
      //to set the LocalInterface based on adapter
      if (Service?.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        // Without a local data object, the interface is set with a null data object, so no DB
        // value is written here.
        SetLocalInterface(adapter, propertyValue, null, true);
        return;
      }

      IWizardDataObject dataObject = Service.EditorSupport.DataContainer.DataObjectLocal;

      SetLocalInterface(adapter, propertyValue, dataObject, true);
    }

    #endregion Local Interface Property Adapter
    #endregion Property Adapters
  }
}
