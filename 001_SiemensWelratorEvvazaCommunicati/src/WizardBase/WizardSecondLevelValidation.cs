namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
  using Siemens.Automation.Basics;
  using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
  using Siemens.Welrator.HwConfiguration.Connections.Model;
  using Siemens.Automation.Basics.DataBinding;
  using Siemens.Automation.ObjectFrame;
  using Siemens.Welrator.HwConfiguration.Basics.Basics;
  using Siemens.Welrator.HwConfiguration.Basics.Meta;
  using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
  using Siemens.Welrator.HwConfiguration.Model;
  using Siemens.Welrator.Evvaza.Communications.Resources;
  using Siemens.Welrator.Evvaza.Communications.UCWizard;
  using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
  using Siemens.Welrator.Evvaza.Communications._Enums;
  using Siemens.Welrator.Evvaza.Communications._Interfaces;
  using System;
  using System.Collections.Generic;
  using System.Globalization;

  /// <summary>
  /// Validates every dialog field in a second pass. Each check sets errorInfo and the field icon,
  /// and returns whether the value may be kept. In some places an error is shown while the method
  /// still returns true.
  /// </summary>
  internal class WizardSecondLevelValidation : IDisposable, IWizardSecondLevelValidation
  {
    #region Fields & Properties

    private bool m_Disposed = false;

    protected ITService Service { get; private set; }

    #endregion

    #region Public

    internal WizardSecondLevelValidation(ITService service)
    {
      this.Service = service;
    }

    /// <summary>
    /// Check the remote target selection for wrong values
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateRemoteTarget(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      if (propertyValue == null)
      {
        this.FillErrorInfo(errorInfo, "Msg_Target_Null", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      WizardListElementTarget target = propertyValue as WizardListElementTarget;
      WizardListElementInterface localInterface = this.Service.ConnectorService.PropertyAdapterHandler.LocalInterface;
      // For the node type checked here, only a non-unspecific target is flagged. The error goes
      // out through errorInfo and the icon, while the return value stays true.
      if (target != null && target.TargetType != WizardControllerTargetType.Unspecific && localInterface != null && localInterface.Node != null && WizardUtilities.GetNodeType(localInterface.Node) == 7)
      {
        this.FillErrorInfo(errorInfo, "Msg_LocalInterfaceNotSupported", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return true;
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Check the remote address selection for wrong values.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateRemoteAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      WizardConnectionType connectionType = WizardConnectionType.Unknown;

      // The placeholder list entries show localized text, so the raw value is compared against the
      // same resource strings in the current UI language.
      string internalConnectionTypeFdl = new Automation.Basics.MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
      string internalDifferentWaySuite = new Automation.Basics.MultiLanguageString("PP_Interface_DifferentWay", typeof(Resources.Communications)).ToString();

      string newRemoteAddress = propertyValue as string;
      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      if (container == null)
      {
        return false;
      }

      if (container.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection && this.Service.LocalUdt != null)
      {
        // While the dialog is being confirmed in configured-connection mode, the local connection
        // point may already be gone. Returning true here avoids a false error during that
        // sequence.
        if (container.DataObjectLocal?.ConnPoint == null)
        {
          // Fixing problem with order of events while confirming the dialog
          return true;
        }
      }

      // The connection type is read only when DB data exists. Otherwise it stays Unknown, and the
      // TCP/UDP and ISO branches below are skipped.
      if (container.DataObjectLocal != null)
      {
        // DataObjectLocal could be new and wouldn't contain DB data
        // In order to check for configured connections it needs to be created.
        if (container.DataObjectLocal.DataManager.DbData != null)
        {
          connectionType = WizardBlockService.GetConnectionTypeFromDataObject(container.DataObjectLocal);
        }
      }
      else
      {
        // Without a local data object, only the two placeholder entries are rejected. Any other
        // text, including empty text, is accepted.
        if (newRemoteAddress == internalConnectionTypeFdl || newRemoteAddress == internalDifferentWaySuite)
        {
          this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
        else
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }
      }

      UcPropertyAdapterHandler presentationLogic = this.Service.ConnectorService.PropertyAdapterHandler as UcPropertyAdapterHandler;
      // The rest of the checks need the concrete handler. Any other handler type fails without
      // touching errorInfo or the icon.
      if (presentationLogic == null)
      {
        return false;
      }

      switch (connectionType)
      {
        case WizardConnectionType.TCP:
        case WizardConnectionType.UDP:
        case WizardConnectionType.ISOonTCP:
          {
            IWizardPropertyAdapterBase remoteActiveEstablishment = this.Service.GetDictionaryPropertyAdapter("TechFunc.ActiveConnection");
            byte activeEstablishment = Convert.ToByte(presentationLogic.GetActiveEstablishment(remoteActiveEstablishment));

            WizardControllerTargetType targetType = this.Service.RemoteTarget.TargetType;
            if (string.IsNullOrEmpty(newRemoteAddress) || newRemoteAddress == internalConnectionTypeFdl)
            {
              // An active local end (1) may leave the remote address empty or on the no-protocol
              // entry, except with a multicast target.
              if (activeEstablishment == 1)
              {
                if (targetType != WizardControllerTargetType.Multicast)
                {
                  this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
                  this.Service.UpdateIconState(true, validationState);
                  return true;
                }
              }
            }

            string serviceIdentifier = this.Service.EditorSupport.SupportClassComment;
            // A sending block using UDP to an unspecific partner must have a syntactically valid
            // IP address.
            if (serviceIdentifier == "TSEND_C" &&
                connectionType == WizardConnectionType.UDP &&
                targetType == WizardControllerTargetType.Unspecific &&
                !WizardAddressUtilitiesIp.IsValid(newRemoteAddress))
            {
              this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
              this.Service.UpdateIconState(false, validationState);
              return false;
            }

            WizardConfigurationModeType configurationMode = container.ConfigurationMode;
            // This applies only to a passive local end on TCP or ISO-on-TCP, and only for the two
            // compact send and receive blocks on CPUs that support type-safe DBs.
            if (connectionType != WizardConnectionType.UDP && activeEstablishment == 0)
            {
              if (serviceIdentifier == "TSEND_C" || serviceIdentifier == "TRCV_C")
              {
                if (WizardUtilities.CpuSupportsTypeSafeDBs(this.Service.EditorSupport.DataContainer.LocalTarget))
                {
                  if (targetType == WizardControllerTargetType.Unspecific && string.IsNullOrEmpty(newRemoteAddress))
                  {
                    // An empty address for an unspecific partner is accepted for programmed
                    // connections. For configured connections it is rejected with the connection
                    // library's message.
                    if (configurationMode == WizardConfigurationModeType.UseConfiguredConnection)
                    {
                      this.FillErrorInfoConnBl(errorInfo, "Msg_InvalidAddressInfo", ErrorState.Error);
                      this.Service.UpdateIconState(false, validationState);
                      return false;
                    }
                    else
                    {
                      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
                      this.Service.UpdateIconState(true, validationState);
                      return true;
                    }
                  }
                  else if (newRemoteAddress == new Automation.Basics.MultiLanguageString("PP_Interface_DifferentWay", typeof(Resources.Communications)).ToString())
                  {
                    // The via-other-path entry is accepted with a warning here and keeps the icon
                    // valid.
                    this.FillErrorInfo(errorInfo, "Msg_IpSuiteViaOtherPath", ErrorState.Warning);
                    this.Service.UpdateIconState(true, validationState);
                    return true;
                  }
                }
              }
            }

            // A valid multicast address returns true at once, leaving errorInfo and the icon as
            // they were.
            if (targetType == WizardControllerTargetType.Multicast && WizardAddressUtilitiesIp.IsValidMulticast(newRemoteAddress))
            {
              return true;
            }
          }

          break;

        default:
          break;
      }

      // ISO connections require a MAC address, so empty text and the no-protocol entry are
      // rejected.
      if (connectionType == WizardConnectionType.ISO)
      {
        if (string.IsNullOrEmpty(newRemoteAddress) || newRemoteAddress == internalConnectionTypeFdl)
        {
          this.FillErrorInfoConnBl(errorInfo, "Msg_SetMacProtocol", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      // Check if address is empty, only for Mpi / Profibus
      if (string.IsNullOrEmpty(newRemoteAddress) || newRemoteAddress == internalConnectionTypeFdl)
      {
        // If the remote interface has an invalid id, an empty address is accepted, because the
        // interface error is reported on its own field.
        if (this.Service.EditorSupport.DataContainer.RemoteInterface != null && this.Service.EditorSupport.DataContainer.RemoteInterface.Status == WizardInterfaceStatusType.InvalidId)
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }
        else
        {
          this.FillErrorInfo(errorInfo, "Msg_Address_Empty", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      // #########################
      // Connection is configured
      // #########################
      if (container.DataObjectLocal != null)
      {
        // For configured TCON data, the connection point's own address handler decides and the
        // rest of the method is skipped.
        if (container.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
        {
          // Check if IP-Address is matching the rules.
          IConnInfo connInfo = null;
          if (container.DataObjectLocal.DataManager.DbData != null)
          {
            // A new data object has no DB data yet and cannot supply connection info. In that case
            // the programmed checks below apply.
            connInfo = container.DataObjectLocal.GetConnInfo();
          }

          if (connInfo != null)
          {
            IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

            md2.Name = "PropertyAdapterValidateValue";
            md2.Arguments.Add("InputValue", propertyValue);
            md2.Arguments.Add("CultureInfo", null);
            md2.Arguments.Add("ITypeDescriptorContext", null);
            md2.Arguments.Add("IErrorInfo", errorInfo);
            md2.Arguments.Add("IsSlv", false);
            md2.Arguments.Add("PropertyAdapterID", "SlvAddressRemoteHandler");

            if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
            {
              {
                string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
                // The connection point's handler writes its verdict into an argument named like
                // the method. Only the text "false", in any casing, counts as a rejection. An
                // empty or missing result is treated as success.
                if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
                {
                  if (errorInfo != null)
                  {
                    this.FillErrorInfoConnBl(errorInfo, "Msg_InvalidAddressInfo", ErrorState.Error);
                  }
                  else
                  {
                    // With no errorInfo this call returns at once. The icon update below is the
                    // only visible effect.
                    this.FillErrorInfoConnBl(null, "Msg_InvalidAddressInfo", ErrorState.None);
                  }

                  this.Service.UpdateIconState(false, validationState);
                  return false;
                }
              }
            }

            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }
        }
      }

      // #########################
      // Connection is programmed
      // #########################
      if (connectionType == WizardConnectionType.FDL)
      {
        // Check for duplicate FDL local and remote addresses
        IWizardPropertyAdapterBase ucLocalFdlAddressPropertyAdapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal");
        string localAddress = presentationLogic.GetLocalAddress(ucLocalFdlAddressPropertyAdapter);
        // FDL compares only local against remote. Equal addresses are rejected and no other format
        // check follows.
        if (localAddress == newRemoteAddress)
        {
          this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      if (this.Service.BlockService != null)
      {
        bool isValid = true;
        // Without a partner interface node the address is checked only for IP syntax. With one,
        // the partner's own rules apply unless its IP suite is set via another path, in which case
        // isValid stays true.
        ICoreObject targetNode = WizardBlockService.GetInterfaceNode(this.Service, true);
        if (targetNode == null)
        {
          isValid = WizardAddressUtilitiesIp.IsValid(newRemoteAddress);
        }
        else
        {
          IConfigObject connectionPartner = this.Service.EvvazaBasicsFacade.GetConfigObject(targetNode);
          bool activateIpSuiteRouting = WizardAddressUtilitiesIp.IpSuiteViaOtherPath(targetNode);

          if (!activateIpSuiteRouting)
          {
            isValid = WizardAddressUtilitiesIp.IsValid(connectionPartner, newRemoteAddress);
          }
        }

        if (!isValid)
        {
          // The via-other-path entry is never a valid address when the partner's rules reject it.
          if (newRemoteAddress == internalDifferentWaySuite)
          {
            this.FillErrorInfo(errorInfo, "Msg_IpSuiteViaOtherPath", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
          else if (!WizardAddressUtilitiesIp.IsValid(newRemoteAddress))
          {
            this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }

          // A multicast target with a valid multicast address overrides the partner's rejection.
          if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast && WizardAddressUtilitiesIp.IsValidMulticast(newRemoteAddress))
          {
            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }

          // Partner nodes of the type checked here are accepted once the text is a syntactically
          // valid IP address.
          if (targetNode != null && WizardUtilities.GetNodeType(targetNode) == 7)
          {
            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }

          this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      // Check for duplicate Ethernet and remote addresses
      IWizardPropertyAdapterBase ucLocalEthernetAddressPropertyAdapter = this.Service.GetDictionaryPropertyAdapter("TechFunc.ConnAddressLocal");
      // The check runs on the adapter's current value. A null adapter value only equals a null
      // remote address.
      string localString = ucLocalEthernetAddressPropertyAdapter.PropertyValue as string;
      if (localString == newRemoteAddress)
      {
        this.FillErrorInfo(errorInfo, "Msg_IPAddress_duplicate", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      ICoreObject localTarget = WizardBlockService.GetInterfaceNode(this.Service, false);
      // If the remote interface uses a cluster IP, that address may be entered only while the
      // cluster IP is active on the local interface node.
      if (this.Service.EditorSupport.DataContainer.RemoteInterface != null && this.Service.EditorSupport.DataContainer.RemoteInterface.UseClusterIp &&
          newRemoteAddress == WizardAddressUtilitiesIp.GetNodeClusterIpAddressString(localTarget) && !WizardUtilities.IsClusterIpActive(localTarget))
      {
        this.FillErrorInfoConnBl(errorInfo, "Msg_HSystemIpAddressDisabled", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Check the local address selection for wrong values.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateLocalAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      WizardConnectionType connectionType = WizardConnectionType.Unknown;

      string internalConnectionTypeFdl = new Automation.Basics.MultiLanguageString("PP_Interface_NoProtocol", typeof(Resources.Communications)).ToString();
      string internalDifferentWaySuite = new Automation.Basics.MultiLanguageString("PP_Interface_DifferentWay", typeof(Resources.Communications)).ToString();

      if (this.Service.EditorSupport.DataContainer.DataObjectLocal != null)
      {
        // DataObjectLocal could be new and wouldn't contain DB data
        // In order to check for configured connections it needs to be created.
        if (this.Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData != null)
        {
          connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
        }
      }

      ICoreObject localNode = this.Service.EditorSupport.DataContainer.LocalInterface?.Node;
      // For local nodes of the type checked here, the local address is accepted without any
      // further check.
      if (localNode != null && WizardUtilities.GetNodeType(localNode) == 7)
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      string newLocalAddress = propertyValue as string;

      switch (connectionType)
      {
        case WizardConnectionType.TCP:
        case WizardConnectionType.ISOonTCP:
        case WizardConnectionType.UDP:
          if (this.Service.EditorSupport.DataContainer.DataObjectLocal != null)
          {
            if (this.Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
            {
              // Check if IP-Address is matching the rules.
              IConnInfo connInfo = this.Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

              if (connInfo != null)
              {
                IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

                md2.Name = "PropertyAdapterValidateValue";
                md2.Arguments.Add("InputValue", propertyValue);
                md2.Arguments.Add("CultureInfo", null);
                md2.Arguments.Add("ITypeDescriptorContext", null);
                md2.Arguments.Add("IErrorInfo", errorInfo);
                md2.Arguments.Add("IsSlv", false);
                md2.Arguments.Add("PropertyAdapterID", "SlvAddressHandler");

                // If the method call itself fails, validation stops with success and leaves both
                // errorInfo and the icon untouched.
                if (!((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
                {
                  // There was some unexpected error while calling the method. So lets stop the validation process here.
                  return true;
                }

                {
                  string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
                  if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
                  {
                    if (errorInfo != null)
                    {
                      this.FillErrorInfo(errorInfo, "Msg_Address_Invalid", errorInfo.ErrorState);
                    }
                    else
                    {
                      this.FillErrorInfo(null, "Msg_Subnet_Different", ErrorState.Error);
                    }

                    this.Service.UpdateIconState(false, validationState);
                    return false;
                  }
                }

                // A configured connection that the handler accepts skips the subnet,
                // via-other-path, ISO and cluster checks below.
                return true;
              }
            }

            // Check if IP and RemoteIP are in the same subnet.
            if (!this.CheckOnSubnetsWithRouter(false))
            {
              this.FillErrorInfo(errorInfo, "Msg_Subnet_Different", ErrorState.Error);
              this.Service.UpdateIconState(false, validationState);
              return false;
            }
          }
          break;

        default:
          break;
      }

      // Check if IP-Address is matching the rules.
      if (internalDifferentWaySuite == newLocalAddress)
      {
        if (this.Service.RemoteTarget != null && this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific)
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }
        else
        {
          this.FillErrorInfo(errorInfo, "Msg_IpSuiteViaOtherPath", ErrorState.Warning);
          this.Service.UpdateIconState(false, validationState);
          return true;
        }
      }

      if (connectionType == WizardConnectionType.ISO)
      {
        if (string.IsNullOrEmpty(newLocalAddress) || newLocalAddress == internalConnectionTypeFdl)
        {
          this.FillErrorInfoConnBl(errorInfo, "Msg_SetMacProtocol", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      // A local cluster IP may be entered only while it is active on the node.
      if (this.Service.EditorSupport.DataContainer.LocalInterface != null && this.Service.EditorSupport.DataContainer.LocalInterface.UseClusterIp &&
          newLocalAddress == WizardAddressUtilitiesIp.GetNodeClusterIpAddressString(localNode) && !WizardUtilities.IsClusterIpActive(localNode))
      {
        this.FillErrorInfoConnBl(errorInfo, "Msg_HSystemIpAddressDisabled", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Check the local LSAP selection for wrong values.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateLocalLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      string literalValue = propertyValue as string;
      // The number is converted before the connection type is checked. Text that is not a number
      // is reported only for FDL connections. A null value converts to 0.
      int newLocalLSAP = literalValue != null ? 0 : Convert.ToInt32(propertyValue);
      bool isLsapNumeric = literalValue == null || int.TryParse(literalValue, out newLocalLSAP);

      WizardConnectionType connectionType = WizardConnectionType.Unknown;
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal != null)
      {
        connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
      }

      if (connectionType != WizardConnectionType.FDL)
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      // FDL requires a textual LSAP. A value that is null or not a string fails here, even if it
      // converted to a number above.
      if (string.IsNullOrEmpty(literalValue) || !isLsapNumeric)
      {
        this.FillErrorInfo(errorInfo, "Msg_InvalidLSAP", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      if (literalValue.Length != 0)
      {
        // The local LSAP must be 2 to 33 inclusive. For example, 1 and 34 are rejected and 2 and
        // 33 pass.
        if (newLocalLSAP < 2 || newLocalLSAP > 33)
        {
          this.FillErrorInfo(errorInfo, "Msg_LSAPOutOfRange", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Check the remote LSAP selection for wrong values.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateRemoteLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      string literalValue = propertyValue as string;
      int newRemoteLSAP = literalValue != null ? 0 : Convert.ToInt32(propertyValue);
      bool isLsapNumeric = literalValue == null || int.TryParse(literalValue, out newRemoteLSAP);

      WizardConnectionType connectionType = WizardConnectionType.Unknown;
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal != null)
      {
        connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");
      }

      if (connectionType != WizardConnectionType.FDL)
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      if (string.IsNullOrEmpty(literalValue) || !isLsapNumeric)
      {
        this.FillErrorInfo(errorInfo, "Msg_InvalidLSAP", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      if (!string.IsNullOrEmpty(literalValue))
      {
        // For the remote LSAP, every value from 1 to 62 passes, and so does 36. For example, 0 and
        // 63 are rejected.
        if (((newRemoteLSAP >= 2 && newRemoteLSAP <= 33) || (newRemoteLSAP >= 1 && newRemoteLSAP <= 62) || newRemoteLSAP == 36) == false)
        {
          this.FillErrorInfo(errorInfo, "Msg_LSAPOutOfRange", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Check the protocol type selection for wrong values.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateProtocolType(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      WizardListElementProtocol protocol = propertyValue as WizardListElementProtocol;

      if (protocol != null)
      {
        // An unspecific protocol is allowed only if the partner is unspecific or no local UDT
        // exists yet.
        if (protocol.WizardConnectionType == WizardConnectionType.Unspecific &&
            this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific &&
            this.Service.LocalUdt != null)
        {
          this.FillErrorInfo(errorInfo, "Msg_ProtocolType_Missing", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // Broadcast and multicast targets allow only UDP or an unspecific protocol.
        if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast ||
            this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
        {
          if (protocol.WizardConnectionType != WizardConnectionType.UDP &&
              protocol.WizardConnectionType != WizardConnectionType.Unspecific)
          {
            this.FillErrorInfo(errorInfo, "Msg_ProtocolType_Invalid", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }

        if (protocol.WizardConnectionType == WizardConnectionType.FDL ||
            protocol.WizardConnectionType == WizardConnectionType.ISO)
        {
          // FDL and ISO cannot be used with programmable data blocks.
          if (this.Service.EditorSupport.DataContainer.ConfigurationMode == WizardConfigurationModeType.UseProgrammableDataBlocks)
          {
            this.FillErrorInfo(errorInfo, "Msg_ProtocolType_Invalid", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }

          if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific)
          {
            switch (protocol.WizardConnectionType)
            {
              case WizardConnectionType.ISO:
                // ISO is rejected for remote CPUs of the two base types checked here.
                if (WizardUtilities.IsCpuTypeBaseEt200Sp(this.Service.RemoteTarget.Target) ||
                     WizardUtilities.IsCpuTypeBaseWinAc1500(this.Service.RemoteTarget.Target))
                {
                  this.FillErrorInfo(errorInfo, "Msg_ProtocolType_Invalid", ErrorState.Error);
                  this.Service.UpdateIconState(false, validationState);
                  return false;
                }

                break;

              case WizardConnectionType.FDL:
                // While a target is online and a connection point already exists, the trial
                // creation below is skipped and the protocol is accepted.
                if (this.Service.EditorSupport.WizardOnlineService.IsAnyTargetOnline)
                {
                  if (this.Service.EditorSupport.DataContainer.DataObjectLocal?.ConnPoint != null)
                  {
                    return true;
                  }
                }

                // An FDL connection is created as a trial between the local and remote targets. If
                // it cannot be created, the protocol counts as unsupported.
                IConnInfo connInfo = this.Service.Utilities.ConnectionService.CreateConnInfo(new NameVersion("FdlConnectionPoint", -1, -1, -1, -1));

                connInfo.LocalTargetCoreObject = this.Service.EditorSupport.DataContainer.LocalTarget;
                connInfo.RemoteTargetCoreObject = this.Service.EditorSupport.DataContainer.RemoteTarget.Target;

                if (!this.Service.Utilities.ConnectionService.CreateConnection(connInfo, true))
                {
                  this.FillErrorInfo(errorInfo, "Msg_ProtocolType_Invalid", ErrorState.Error);
                  this.Service.UpdateIconState(false, validationState);
                  return false;
                }

                break;

              default:
                break;
            }
          }
        }

        ICoreObject localNode = this.Service.ConnectorService.PropertyAdapterHandler.LocalInterface?.Node;
        // ISO-on-TCP is flagged for local nodes of the type checked here. The message is shown,
        // but the method returns true.
        if (localNode != null && WizardUtilities.GetNodeType(localNode) == 7 && protocol.WizardConnectionType == WizardConnectionType.ISOonTCP)
        {
          this.FillErrorInfo(errorInfo, "Msg_ConnectionType_NotSupportedByHostInterface", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return true;
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Checks validity of selected configuration mode. Currently only returning okay.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateConfigurationMode(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);

      return true;
    }

    /// <summary>
    /// Validates checks for local storage.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateLocalStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      WizardListElementStorage wizardValue = propertyValue as WizardListElementStorage;

      if (wizardValue != null && wizardValue.HasUserDefinedName)
      {
        // A user-defined name that cannot be used fails at once, without updating the icon.
        if (!this.Service.BlockService.IsBlockNameUsable(wizardValue.Name))
        {
          this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidName", ErrorState.Error);
          return false;
        }
      }

      Lang.IdentManager.DOLExternal.Ident.IIdent ident = this.Service.PropertyPageSupport.GetIdent("CONNECT");
      bool isDBBlockIdent = ident is Lang.IdentManager.DOLExternal.Ident.IDBBlock;

      UcPropertyAdapterHandler presentationLogic = this.Service.ConnectorService.PropertyAdapterHandler as UcPropertyAdapterHandler;
      if (presentationLogic == null)
      {
        return false;
      }

      WizardListElementStorage storage = propertyValue as WizardListElementStorage;

      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      if (container == null)
      {
        return false;
      }

      IWizardDataObject dataObjectLocal = container.DataObjectLocal;

      if (storage != null)
      {
        string storageName = storage.ToString();

        // For configured TCON data with an occupied or DB-type ident, the storage name is mapped
        // to the DB used by the configured connection.
        if (ident != null && dataObjectLocal != null && dataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
        {
          if (isDBBlockIdent || ident.IdentState != Lang.IdentManager.DOLExternal.Ident.IdentStates.IdentFree)
          {
            // TCON-structures need to be changed for TCON_Configured
            storageName = presentationLogic.FindDbNameForConfiguredConnection(storage.ToString());
          }
        }

        // If no mapped name is found, the displayed name is used.
        if (string.IsNullOrEmpty(storageName))
        {
          storageName = storage.ToString();
        }

        if (string.IsNullOrEmpty(storageName) &&
          this.Service.EditorSupport.DataContainer.RemoteTarget != null && this.Service.EditorSupport.DataContainer.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific && this.Service.EditorSupport.DataContainer.RemoteTarget.TargetType != WizardControllerTargetType.Unknown)
        {
          this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // A storage whose UDT is not found is accepted only if it is a block connection point or
        // the "new DB" entry.
        if (this.Service.BlockService.TryToGetUdt(container.LocalTarget, storageName) == null && storage.CoreObject != null)
        {
          if (storage.CoreObject.IsTypeOf(BlockConnectionPointData.FullName))
          {
            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }

          string newDbLiteral = new Automation.Basics.MultiLanguageString("STORAGE_NEW_DB", typeof(Resources.Communications)).ToString();
          if (storageName == newDbLiteral)
          {
            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }

          this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }
      else
      {
        if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific)
        {
          string literalName = propertyValue as string;

          if (ident != null && dataObjectLocal != null)
          {
            if (dataObjectLocal.DataManager.DbType == WizardDbType.TCON_Configured)
            {
              if (isDBBlockIdent || ident.IdentState != Lang.IdentManager.DOLExternal.Ident.IdentStates.IdentFree)
              {
                // TCON-structures need to be changed for TCON_Configured
                presentationLogic.FindDbNameForConfiguredConnection(literalName);
              }
            }

            WizardListElementInterface localInterface = container.LocalInterface;
            if (localInterface != null)
            {
              ICoreObject localTarget = localInterface.Node;
              // The data-layer rule is checked on the local interface before the typed name. The
              // mismatch is reported, but the method returns true.
              if (!this.IsNodeDataLayerCombinationAllowed(container.LocalTarget, localTarget, dataObjectLocal))
              {
                this.FillErrorInfo(errorInfo, "Msg_Storage_InterfaceMismatch", ErrorState.Error, dataObjectLocal.DataManager.DbType, localInterface.Description ?? localInterface.NamedDescription.Value);
                this.Service.UpdateIconState(false, validationState);
                return true;
              }
            }
          }

          // Surrounding blanks are ignored, so whitespace-only input counts as missing.
          literalName = literalName?.Trim();

          if (string.IsNullOrEmpty(literalName))
          {
            this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }

          ICoreObject cpuNode = container.LocalTarget;
          // The symbolic name is tried first and the absolute name second. Either match makes the
          // name an existing block.
          ICoreObject isNameABlockSymbol = this.Service.BlockService.TryToGetBlockBySymbolicName(cpuNode, literalName) ?? this.Service.BlockService.TryToGetBlockByAbsoluteName(cpuNode, literalName);

          if (isNameABlockSymbol != null)
          {
            // The type-safe check applies only to the block already used as the local UDT, and
            // only on CPUs without type-safe DB support.
            if (object.Equals(this.Service.LocalUdt, isNameABlockSymbol))
            {
              if (!WizardUtilities.CpuSupportsTypeSafeDBs(cpuNode))
              {
                if (this.Service.EditorSupport.DataContainer.DataObjectLocal.IsTypeSafeDb)
                {
                  this.FillErrorInfo(errorInfo, "Msg_Storage_TypeSafeNotSupported", ErrorState.Error, this.Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbType);
                  this.Service.UpdateIconState(false, validationState);
                  return true;
                }
              }
            }

            // An existing block is accepted only if it has the TCON structure. Name syntax is not
            // checked for existing blocks.
            if (WizardBlockService.HasBlockTconRightStructure(this.Service.EditorSupport.DataContainer.LocalTarget, isNameABlockSymbol))
            {
              this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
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

          // A name that matches no block must still be a valid symbolic name so that it can be
          // created.
          if (!WizardBlockService.IsValidSymbolicName(literalName))
          {
            this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Common function for local and remote interface selection. Checks if a valid interface was selected.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool isLocal = true)
    {
      // A null value is an error only for a specific partner. Every other value passes this common
      // check.
      if (propertyValue == null && this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
      {
        this.FillErrorInfo(errorInfo, "Msg_Target_Null", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);

      return true;
    }

    /// <summary>
    /// Called when value of local interface selction changes to validate current value.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateLocalInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      if (propertyValue == null)
      {
        // A null selection during dialog confirmation in configured mode is ignored, the same as
        // for the remote address.
        if (this.Service.EditorSupport.DataContainer.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection && this.Service.LocalUdt != null)
        {
          if (this.Service.EditorSupport.DataContainer.DataObjectLocal?.ConnPoint == null)
          {
            // Fixing problem with order of events while confirming the dialog (M > M > C)
            return true;
          }
        }

        this.FillErrorInfo(errorInfo, "Msg_Target_Null", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      WizardListElementInterface selectedInterface = propertyValue as WizardListElementInterface;
      if (selectedInterface == null)
      {
        return this.ValidateInterfaceModule(propertyValue, errorInfo, validationState);
      }

      // An invalid-id interface is reported, yet the method returns true.
      if (selectedInterface.Status == WizardInterfaceStatusType.InvalidId)
      {
        this.FillErrorInfo(errorInfo, "Msg_Interface_InvalidId", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return true;
      }

      if (selectedInterface.Status == WizardInterfaceStatusType.None)
      {
        // With no remote target or an unspecific one, the interface selection matters only in
        // configured-connection mode.
        if (this.Service.RemoteTarget?.Target == null || this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific)
        {
          if (this.Service.EditorSupport.DataContainer.ConfigurationMode != WizardConfigurationModeType.UseConfiguredConnection)
          {
            // As remote end is unspecific there is no significance of remote interface selection.
            return true;
          }

          // In use configured connection mode, we show the interfaces based on local CPU for unspecific remote device selection.

          // To allow the selection of interfaces which aren't listed by WizardUtilities.GetAllInterfaces() in case of unspecific
          // remote device, we automatically accept all the interfaces here.
          if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
          {
            return true;
          }

          IConnInfo connInfo = this.Service.EditorSupport.DataContainer.DataObjectLocal.GetConnInfo();

          if (connInfo == null)
          {
            return true;
          }

          IMethodData md = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

          md.Name = "PropertyAdapterValidateValue";
          md.Arguments.Add("InputValue", propertyValue);
          md.Arguments.Add("CultureInfo", null);
          md.Arguments.Add("ITypeDescriptorContext", null);
          md.Arguments.Add("IErrorInfo", errorInfo);
          md.Arguments.Add("IsSlv", false);
          md.Arguments.Add("PropertyAdapterID", "SlvInterfaceHandler");

          string returnValue = string.Empty;

          if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md))
          {
            returnValue = md.Arguments["PropertyAdapterValidateValue"].ToString();

            // This comparison is exact and case-sensitive, unlike the other handler results in
            // this class, which are upper-cased first. A result of "FALSE" would not match here.
            if (returnValue == "False")
            {
              // The error text is left to the handler, which received errorInfo in the arguments.
              // Only the icon is set here.
              this.Service.UpdateIconState(false, validationState);
              return false;
            }
          }
        }
      }

      ICoreObject node = selectedInterface.Node;
      // Nodes of the type checked here cannot serve specific or multicast partners, or ISO-on-TCP.
      // The message is shown, but the method returns true.
      if (WizardUtilities.GetNodeType(node) == 7)
      {
        if (this.Service.RemoteTarget != null)
        {
          if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific ||
              this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
          {
            this.FillErrorInfo(errorInfo, "Msg_Target_NotSupported", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return true;
          }
        }

        if (this.Service.ConnectorService.PropertyAdapterHandler.AdapterSelectedConnType == WizardConnectionType.ISOonTCP)
        {
          this.FillErrorInfo(errorInfo, "Msg_Interface_NotSupportedConnectionType", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return true;
        }
      }

      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      IWizardDataObject dataObject = container.DataObjectLocal;
      // The data-layer rule also applies when the interface is changed, not only when the storage
      // is changed.
      if (!this.IsNodeDataLayerCombinationAllowed(container.LocalTarget, node, dataObject))
      {
        this.FillErrorInfo(errorInfo, "Msg_Interface_StorageMismatch", ErrorState.Error, selectedInterface.Description ?? selectedInterface.NamedDescription.Value, dataObject.DataManager.DbType);
        this.Service.UpdateIconState(false, validationState);
        return true;
      }

      return this.ValidateInterfaceModule(propertyValue, errorInfo, validationState);
    }

    /// <summary>
    /// Called when value of remote interface selction changes to validate current value.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateRemoteInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      WizardListElementInterface selectedInterface = propertyValue as WizardListElementInterface;
      if (selectedInterface == null)
      {
        return this.ValidateInterfaceModule(propertyValue, errorInfo, validationState, false);
      }

      if (selectedInterface.Status == WizardInterfaceStatusType.InvalidId)
      {
        this.FillErrorInfo(errorInfo, "Msg_Interface_InvalidId", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return true;
      }

      ICoreObject node = selectedInterface.Node;
      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      IWizardDataObject dataObject = container.DataObjectRemote;
      ICoreObject remoteTarget = (container.RemoteTarget != null) ? container.RemoteTarget.Target : null;
      if (!this.IsNodeDataLayerCombinationAllowed(remoteTarget, node, dataObject))
      {
        this.FillErrorInfo(errorInfo, "Msg_Interface_StorageMismatch", ErrorState.Error, selectedInterface.Description ?? selectedInterface.NamedDescription.Value, dataObject.DataManager.DbType);
        this.Service.UpdateIconState(false, validationState);
        return true;
      }

      return this.ValidateInterfaceModule(propertyValue, errorInfo, validationState, false);
    }

    /// <summary>
    /// Determines whether the specified combination of target, interface node, and data object is valid, i.e. whether the
    /// combination would result in an erroneous project state. The following combination is not allowed: S7-1200 target + CP interface + data object that is not a type safe DB.
    /// </summary>
    /// <param name="target">Target CPU</param>
    /// <param name="node">Interface node on the target CPU</param>
    /// <param name="dataObject">DataObject for the local path</param>
    /// <returns>true if the combination is allowed otherwise false</returns>
    protected bool IsNodeDataLayerCombinationAllowed(ICoreObject target, ICoreObject node, IWizardDataObject dataObject)
    {
      // Only targets of the base type checked here are restricted. All other CPUs accept any
      // pairing of interface and data object.
      if (!WizardUtilities.IsCpuTypeBase1200(target))
      {
        return true;
      }

      // Without an interface node or a data object nothing can be compared, so the pairing is
      // allowed.
      if (node == null || dataObject == null)
      {
        return true;
      }

      // On such a target, an interface whose carrier is a CP requires a type-safe DB. Any other
      // interface is accepted with any data object.
      return !WizardUtilities.IsInterfaceCp(this.Service.Navigation.GetNodeCarrier(node)) || dataObject.IsTypeSafeDb;
    }

    /// <summary>
    /// Checks for valid remote storage selection.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateRemoteStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      if (container == null)
      {
        return false;
      }

      IWizardDataObject local = container.DataObjectLocal;
      // Without a local data object, or with configured TCON data, remote storage is not checked.
      if (local == null || local.DataManager.DbData is TCON_Configured)
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      WizardListElementStorage storage = propertyValue as WizardListElementStorage;

      if (storage != null)
      {
        // A storage marked new is created later, so there is nothing to look up yet.
        if (storage.IsNew)
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }

        // An existing remote storage must resolve to a UDT on the remote target unless the partner
        // is unspecific.
        if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific && this.Service.BlockService.TryToGetUdt(this.Service.RemoteTarget.Target, storage.ToString()) == null)
        {
          this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }
      else
      {
        // Free text is checked only for a specific remote target. Other target types accept any
        // text.
        if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific)
        {
          string literalName = propertyValue as string;
          literalName = literalName?.Trim();

          if (string.IsNullOrEmpty(literalName))
          {
            this.FillErrorInfo(errorInfo, "Msg_Storage_Missing", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }

          ICoreObject cpuNode = this.Service.RemoteTarget.Target;
          ICoreObject isNameABlockSymbol = this.Service.BlockService.TryToGetBlockBySymbolicName(cpuNode, literalName) ?? this.Service.BlockService.TryToGetBlockByAbsoluteName(cpuNode, literalName);

          if (isNameABlockSymbol != null)
          {
            IWizardDataObject dataObject = container.DataObjectRemote;
            if (dataObject != null)
            {
              // The data-layer rule applies only when the typed name resolves to the remote data
              // object's own block.
              if (object.Equals(isNameABlockSymbol, dataObject.CoreObject))
              {
                Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementInterface remoteInterface = container.RemoteInterface;
                if (remoteInterface != null)
                {
                  ICoreObject remoteTarget = remoteInterface.Node;
                  if (!this.IsNodeDataLayerCombinationAllowed(cpuNode, remoteTarget, dataObject))
                  {
                    this.FillErrorInfo(errorInfo, "Msg_Storage_InterfaceMismatch", ErrorState.Error, dataObject.DataManager.DbType, remoteInterface.Description ?? remoteInterface.NamedDescription.Value);
                    this.Service.UpdateIconState(false, validationState);
                    return true;
                  }
                }
              }
            }

            if (WizardBlockService.HasBlockTconRightStructure(this.Service.RemoteTarget.Target, isNameABlockSymbol))
            {
              this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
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

          if (!WizardBlockService.IsValidSymbolicName(literalName))
          {
            this.FillErrorInfo(errorInfo, "Msg_Storage_InvalidFormat", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Checks the value of the local port
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateLocalPortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // Port checks need the local data object. Without it, validation fails silently.
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        // Should never happen.
        return false;
      }

      IWizardDataObject localDataObject = this.Service.EditorSupport.DataContainer.DataObjectLocal;
      IConnInfo connInfo = null;
      bool isConfiguredConnection = false;

      // An empty local port value skips the configured-connection lookup, so it always falls
      // through to the programmed-connection rules below.
      if (propertyValue != null && propertyValue.ToString().Length != 0)
      {
        isConfiguredConnection = WizardUtilities.IsConfiguredConnection(localDataObject, out connInfo);
      }

      if (isConfiguredConnection)
      {
        // If connInfo is null, return true to complete the validation silently without raising any error.
        // It is required to handle a scenario where the user accidently enters an invalid text and then confirm the PP dialog
        // immediate from the keyboard (hitting the Return key), and the order of events are not expected.
        // Also, an non null connInfo object returned from the above IsConfiguredConnection method ensures configured connection.
        if (connInfo == null)
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }

        IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
        md2.Name = "PropertyAdapterValidateValue";
        md2.Arguments.Add("InputValue", propertyValue);
        md2.Arguments.Add("CultureInfo", null);
        md2.Arguments.Add("ITypeDescriptorContext", null);
        md2.Arguments.Add("IErrorInfo", errorInfo);
        md2.Arguments.Add("IsSlv", false);
        md2.Arguments.Add("PropertyAdapterID", "SecondLevelValidationPortLocal");
        if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
        {
          string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
          if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
          {
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }

        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }
      else
      {
        byte activeEstablishment = 0;

        // DbData is dereferenced directly here, so a local data object without DB data cannot
        // reach this branch without an exception.
        DataLayerItem connActiveEstablishment = localDataObject.DataManager.DbData.GetItem("activeestablished");
        if (connActiveEstablishment != null)
        {
          activeEstablishment = Convert.ToByte(connActiveEstablishment.ItemValue);
        }

        // The default depends on the active-establishment flag. A passive end (0) may leave the
        // local port empty, and a missing item counts as passive.
        bool allowEmptyString = (activeEstablishment == 0);
        WizardConnectionType connectionType = (WizardConnectionType)localDataObject.GetValue("connectiontype");
        switch (connectionType)
        {
          // The connection type then overrides that default. TCP always allows an empty local
          // port, UDP never does, and other types keep the flag-based value.
          case WizardConnectionType.TCP:
            allowEmptyString = true;
            break;
          case WizardConnectionType.UDP:
            allowEmptyString = false;
            break;
        }

        return this.ValidatePortNumber(propertyValue, errorInfo, validationState, allowEmptyString);
      }
    }

    /// <summary>
    /// Checks the value of the remote port
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateRemotePortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        // Should never happen.
        return false;
      }

      WizardConnectionType connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

      switch (connectionType)
      {
        case WizardConnectionType.TCP:
        case WizardConnectionType.UDP:

          IConnInfo connInfo = null;
          bool isConfiguredConnection = WizardUtilities.IsConfiguredConnection(this.Service.EditorSupport.DataContainer.DataObjectLocal, out connInfo);

          // A configured connection with an empty remote port also falls through to the programmed
          // rules instead of the connection point's handler.
          if (isConfiguredConnection && propertyValue != null && propertyValue.ToString().Length != 0)
          {
            if (connInfo == null)
            {
              // If connInfo is null, return true to complete the validation silently without raising any error.
              // It is required to handle a scenario where the user accidently enters an invalid text and then confirm the PP dialog
              // immediate from the keyboard (hitting the Return key), and the order of events are not expected.
              // Also, an non null connInfo object returned from the above IsConfiguredConnection method ensures configured connection.
              this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
              this.Service.UpdateIconState(true, validationState);
              return true;
            }

            IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
            md2.Name = "PropertyAdapterValidateValue";
            md2.Arguments.Add("InputValue", propertyValue);
            md2.Arguments.Add("CultureInfo", null);
            md2.Arguments.Add("ITypeDescriptorContext", null);
            md2.Arguments.Add("IErrorInfo", errorInfo);
            md2.Arguments.Add("IsSlv", false);
            md2.Arguments.Add("PropertyAdapterID", "SecondLevelValidationPortRemote");
            if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
            {
              string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
              if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
              {
                this.Service.UpdateIconState(false, validationState);
                return false;
              }
            }

            this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
            this.Service.UpdateIconState(true, validationState);
            return true;
          }
          else
          {
            byte activeEstablishment = 0;

            DataLayerItem connActiveEstablishment = this.Service.EditorSupport.DataContainer.DataObjectLocal.DataManager.DbData.GetItem("activeestablished");
            if (connActiveEstablishment != null)
            {
              activeEstablishment = Convert.ToByte(connActiveEstablishment.ItemValue);
            }

            // For the remote port the rule is reversed: the active end (1) may leave it empty, and
            // TCP always may.
            bool allowEmptyString = (activeEstablishment == 1 || connectionType == WizardConnectionType.TCP);

            // A receiving block using UDP overrides the rule above. With a multicast target an
            // empty port is allowed only when the connection is not configured. With any other
            // target type an empty port is rejected only for broadcast.
            if (connectionType == WizardConnectionType.UDP && this.Service.EditorSupport is Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.TRCV_C_Support)
            {
              if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Multicast)
              {
                allowEmptyString = !isConfiguredConnection;
              }
              else
              {
                allowEmptyString = !(this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Broadcast);
              }

              return this.ValidatePortNumber(propertyValue, errorInfo, validationState, allowEmptyString);
            }

            return this.ValidatePortNumber(propertyValue, errorInfo, validationState, allowEmptyString);
          }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Validates the selected port number.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <param name="allowEmptyString">Is the string allowed to be empty?</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    protected virtual bool ValidatePortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool allowEmptyString)
    {
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      // Only TCP and UDP ports are validated. Other types keep the icon valid and leave errorInfo
      // unchanged.
      if (!this.ValidationOfPortNumberRequired())
      {
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      string newPortValue = propertyValue as string;
      if (allowEmptyString && string.IsNullOrEmpty(newPortValue))
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }
      else
      {
        int portValue;

        // TryParse also fails on null, so a missing value is reported as invalid when empty values
        // are not allowed.
        if (!int.TryParse(newPortValue, out portValue))
        {
          this.FillErrorInfo(errorInfo, "Msg_Port_InvalidValue", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // The accepted range comes from the settings service. Both bounds are inclusive.
        if (!this.IsPortAccepted(portValue))
        {
          this.FillErrorInfo(errorInfo, "Msg_Port_OutOfRange", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // A port outside the recommended range is kept as valid with a warning.
        if (!this.IsPortNumberRecommended(portValue))
        {
          this.FillErrorInfo(errorInfo, "Msg_Port_NotRecommended", ErrorState.Warning);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }

        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }
    }

    /// <summary>
    /// Check, if the port is in a accepted range.
    /// </summary>
    /// <param name="port">Port number</param>
    /// <returns>true, if in range</returns>
    protected bool IsPortAccepted(int port)
    {
      if (port >= this.Service.SettingsService.AcceptedPortRangeMin && port <= this.Service.SettingsService.AcceptedPortRangeMax)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Check, if the port is in a recommended range.
    /// </summary>
    /// <param name="port">Port number</param>
    /// <returns>true, if in range</returns>
    protected bool IsPortNumberRecommended(int port)
    {
      if (port >= this.Service.SettingsService.RecommendedMinPort && port <= this.Service.SettingsService.RecommendedMaxPort)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Check, if validation of port number is required.
    /// </summary>
    /// <returns>True, if validation required, otherwise false.</returns>
    protected virtual bool ValidationOfPortNumberRequired()
    {
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        return false;
      }

      WizardConnectionType connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

      // Port validation applies only to TCP and UDP.
      return ((connectionType == WizardConnectionType.TCP) || (connectionType == WizardConnectionType.UDP));
    }

    /// <summary>
    /// Common checks of local or remote ASCII TSAP property.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <param name="checkMinLength">true: Check if minimal TSAP length criteria is fullfilled (library)</param>
    /// <param name="checkFirstThreeBytes">true: Check first 3 bytes of ASCII TSAP (library)</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    protected bool ValidateAsciiTsap(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool checkMinLength, bool checkFirstThreeBytes)
    {
      if (!this.ValidationOfTsapRequired())
      {
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      // An empty, non-null value returns true at once, without clearing errorInfo or updating the
      // icon. The previous state is left visible.
      if (propertyValue != null && propertyValue.ToString().Length == 0)
      {
        return true;
      }

      IConnInfo connInfo;
      if (!WizardUtilities.IsConfiguredConnection(this.Service.EditorSupport.DataContainer.DataObjectLocal, out connInfo))
      {
        return this.ValidateAsciiTsapProgrammed(propertyValue, errorInfo, validationState, checkMinLength, checkFirstThreeBytes);
      }

      if (connInfo == null)
      {
        // In some cases validation is performed while confirming the dialog. As dialog confirms we remove the connInfo and the validation would throw an error.
        // So as a workaround we return true here to skip the validation process.
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      IMethodData md = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

      md.Name = "PropertyAdapterValidateValue";
      md.Arguments.Add("InputValue", propertyValue);
      md.Arguments.Add("CultureInfo", null);
      md.Arguments.Add("ITypeDescriptorContext", null);
      md.Arguments.Add("IErrorInfo", errorInfo);
      md.Arguments.Add("IsSlv", false);
      md.Arguments.Add("PropertyAdapterID", "SlvTsapAsciiDialogHandler");

      if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md))
      {
        string returnValue = md.Arguments["PropertyAdapterValidateValue"].ToString();

        if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
        {
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Validation of programmed ASCII TSAP
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <param name="checkMinLength">true: Check if minimal TSAP length criteria is fullfilled (library)</param>
    /// <param name="checkFirstThreeBytes">true: Check first 3 bytes of ASCII TSAP (library)</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    private bool ValidateAsciiTsapProgrammed(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool checkMinLength, bool checkFirstThreeBytes)
    {
      string literalValue = propertyValue as string;
      // A non-string value counts as invalid for a programmed TSAP. An empty string is accepted,
      // but that case has already returned in the caller.
      if (literalValue == null)
      {
        this.FillErrorInfo(errorInfo, "Msg_TsapId_InvalidValue", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      if (literalValue.Length == 0)
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      // An ASCII TSAP longer than 16 characters is always rejected, even when the other checks are
      // disabled.
      if (literalValue.Length > 16)
      {
        this.FillErrorInfo(errorInfo, "Msg_AsciiTsap_Size", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      // The minimum of 3 characters applies only when checkMinLength is set, which is the case for
      // the local side and for specific remote targets.
      if (checkMinLength && literalValue.Length < 3)
      {
        this.FillErrorInfo(errorInfo, "Msg_AsciiTsap_Size", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      // The leading bytes are checked on the byte array made from the text, not on the characters
      // themselves.
      if (checkFirstThreeBytes && !WizardTsapUtilities.AsciiTsapCheckFirstBytes(WizardTsapUtilities.ConvertAsciiTsapToArray(literalValue)))
      {
        this.FillErrorInfo(errorInfo, "Msg_AsciiTsap_Values", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Validates local ASCII TSAP
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateAsciiTsapLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // Called when the ASCII TSAP edit box (local) is edited.
      return this.ValidateAsciiTsap(propertyValue, errorInfo, validationState, true, true);
    }

    /// <summary>
    /// Validates remote ASCII TSAP
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateAsciiTsapRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // Called when the ASCII TSAP edit box (remote) is edited.
      if (this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific)
      {
        // Unspecific remote targets skip both the length check and the leading-byte check. Only
        // the 16-character limit still applies.
        return this.ValidateAsciiTsap(propertyValue, errorInfo, validationState, true, true);
      }
      else     // unspecific
      {
        return this.ValidateAsciiTsap(propertyValue, errorInfo, validationState, false, false);
      }
    }

    /// <summary>
    /// Common code for library function TSAP ID validation.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <param name="checkLengthOnly">true: Check length only (library)</param>
    /// <param name="remote">true: check remote, false: check local</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    protected virtual bool ValidateTsapId(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool checkLengthOnly, bool remote)
    {
      IConnInfo connInfo;
      if (WizardUtilities.IsConfiguredConnection(this.Service.EditorSupport.DataContainer.DataObjectLocal, out connInfo))
      {
        if (connInfo == null)
        {
          // In some cases validation is performed while confirming the dialog. As dialog confirms we remove the connInfo and the validation would throw an error.
          // So as a workaround we return true here to skip the validation process.
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }

        IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

        md2.Name = "PropertyAdapterValidateValue";
        md2.Arguments.Add("InputValue", propertyValue);
        md2.Arguments.Add("CultureInfo", null);
        md2.Arguments.Add("ITypeDescriptorContext", null);
        md2.Arguments.Add("IErrorInfo", errorInfo);
        md2.Arguments.Add("IsSlv", false);
        // The handler id depends on the side, so the local and remote TSAP are checked by
        // different handlers.
        md2.Arguments.Add("PropertyAdapterID", remote ? "SlvTsapHexDialogRemoteHandler" : "SlvTsapHexDialogHandler");

        if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
        {
          string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
          if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
          {
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }

        this.Service.UpdateIconState(true, validationState);
        return true;
      }
      else
      {
        // Is programmed connection.
        this.Service.UpdateIconState(true, validationState);
        return true;
      }
    }

    /// <summary>
    /// Validates TSAPID of local library connection
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateTsapIdLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // Called when the local TSAP edit box is modified.
      return this.ValidateTsapId(propertyValue, errorInfo, validationState, false, false);
    }

    /// <summary>
    /// Validates TSAPID of remote library connection
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateTsapIdRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // Called when the remote TSAP edit box is modified,
      switch (this.Service.RemoteTarget.TargetType)
      {
        // Unknown target types fail without a message.
        case WizardControllerTargetType.Unspecific:
          return this.ValidateTsapId(propertyValue, errorInfo, validationState, true, true);

        case WizardControllerTargetType.Specific:
          return this.ValidateTsapId(propertyValue, errorInfo, validationState, false, true);
      }

      // unknown
      this.Service.UpdateIconState(false, validationState);
      return false;
    }

    /// <summary>
    /// Validates local subnet (via Property Adapter).
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateLocalSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      // The error text is cleared first, so the subnet check writes into an empty description.
      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);

      if (this.Service.RemoteTarget.Target != null &&
          this.Service.EditorSupport.DataContainer.LocalTarget != null)
      {
        return this.VerifySubnetsMatch(errorInfo, validationState);
      }

      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Validates remote subnet (via Property Adapter).
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public virtual bool ValidateRemoteSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);

      ICoreObject localTarget = this.Service.EditorSupport.DataContainer.LocalTarget;
      if (this.Service.RemoteTarget.Target == null || localTarget == null)
      {
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      IConnInfo connInfo;
      if (WizardUtilities.IsConfiguredConnection(this.Service.EditorSupport.DataContainer.DataObjectLocal, out connInfo))
      {
        if (connInfo == null)
        {
          this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
          this.Service.UpdateIconState(true, validationState);
          return true;
        }

        IMethodData md2 = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();

        md2.Name = "PropertyAdapterValidateValue";
        md2.Arguments.Add("InputValue", propertyValue);
        md2.Arguments.Add("CultureInfo", null);
        md2.Arguments.Add("ITypeDescriptorContext", null);
        md2.Arguments.Add("IErrorInfo", errorInfo);
        md2.Arguments.Add("IsSlv", false);
        md2.Arguments.Add("PropertyAdapterID", "SlvSubnetRemoteHandler");

        if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md2))
        {
          string returnValue = md2.Arguments["PropertyAdapterValidateValue"].ToString();
          if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
          {
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }

        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      return this.VerifySubnetsMatch(errorInfo, validationState);
    }

    /// <summary>
    /// Called from the Property Adapter, if the local Subnet or the remote Subnet changed.
    /// </summary>
    /// <param name="errorInfo">error iforamtion</param>
    /// <param name="validationState">validation state</param>
    /// <returns>Success (true), or error in the validation (false)</returns>
    private bool VerifySubnetsMatch(IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementInterface localInterface = this.Service.ConnectorService.EditorSupport.DataContainer.LocalInterface;
      ICoreObject localSubnet = null;

      if (localInterface != null)
      {
        localSubnet = this.Service.Navigation.GetSubnetFromNode(localInterface.Node);
      }

      Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes.WizardListElementInterface remoteInterface = this.Service.ConnectorService.EditorSupport.DataContainer.RemoteInterface;
      ICoreObject remoteSubnet = null;

      if (remoteInterface != null)
      {
        remoteSubnet = this.Service.Navigation.GetSubnetFromNode(remoteInterface.Node);
      }

      // Different subnets produce a warning. The icon stays valid, but the method returns false so
      // callers can react.
      if (localSubnet != null && remoteSubnet != null && !localSubnet.Equals(remoteSubnet))
      {
        this.FillErrorInfo(errorInfo, "Msg_Subnet_Different", ErrorState.Warning);
        this.Service.UpdateIconState(true, validationState);
        return false;
      }

      // A missing subnet on either side is reported as an error, yet the icon is still set to
      // valid.
      if (localSubnet == null || remoteSubnet == null)
      {
        this.FillErrorInfo(errorInfo, "Msg_Subnet_Missing", ErrorState.Error);
        this.Service.UpdateIconState(true, validationState);
        return false;
      }

      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Validates Local Connection ID.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateConnectionIdDec_Local(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      return this.ValidateConnectionIdDec(propertyValue, errorInfo, validationState, true);
    }

    /// <summary>
    /// Validates Remote Connection ID.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    public bool ValidateConnectionIdDec_Remote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
    {
      if (this.ValidationOfRemoteConnectionIdRequired())
      {
        return this.ValidateConnectionIdDec(propertyValue, errorInfo, validationState, false);
      }
      else
      {
        this.FillErrorInfo(errorInfo, string.Empty, ErrorState.None);
        this.Service.UpdateIconState(true, validationState);
        return true;
      }
    }

    /// <summary>
    /// Validates Connection ID.
    /// </summary>
    /// <param name="propertyValue">Value to check</param>
    /// <param name="errorInfo">Error info</param>
    /// <param name="validationState">PropertyAdapter</param>
    /// <param name="isLocalId">true: validate local connection ID, false: validate remote connection ID</param>
    /// <returns>true: propertyValue is ok, false: error</returns>
    protected bool ValidateConnectionIdDec(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState, bool isLocalId)
    {
      string literalValue = propertyValue as string;
      if (string.IsNullOrEmpty(literalValue))
      {
        this.FillErrorInfo(errorInfo, "Msg_ConnectionId_Empty", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);
        return false;
      }

      IWizardDataContainer container = this.Service.EditorSupport.DataContainer;
      // In configured-connection mode the ID must refer to an existing connection. In programmed
      // mode it must be in range and free.
      if (container.ConfigurationMode == WizardConfigurationModeType.UseConfiguredConnection)
      {
        // A missing local UDT in configured mode means the dialog is being confirmed, so the check
        // is skipped.
        if (this.Service.LocalUdt == null)
        {
          // Fixing problem with order of events while confirming the dialog (M > M > C)
          return true;
        }

        if (this.Service.RemoteTarget != null && this.Service.RemoteTarget.TargetType != WizardControllerTargetType.Unspecific)
        {
          int connIdDecTmp;
          if (!int.TryParse(literalValue, out connIdDecTmp))
          {
            this.FillErrorInfo(errorInfo, "Msg_ConnectionId_WrongFormat", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }

          // The connection point's handler receives the ID as an upper-case hex string, not as a
          // decimal one. For example, decimal 20 becomes "14" and 255 becomes "FF".
          string connIdLocal = connIdDecTmp.ToString("X");

          IMethodData md = this.Service.EvvazaBasicsFacade.CreateMethodData();

          md.Name = "PropertyAdapterValidateValue";
          md.Arguments.Add("InputValue", connIdLocal);
          md.Arguments.Add("CultureInfo", null);
          md.Arguments.Add("ITypeDescriptorContext", null);
          md.Arguments.Add("IErrorInfo", errorInfo);
          md.Arguments.Add("IsSlv", false);
          md.Arguments.Add("PropertyAdapterID", "SlvConnIdHandler");

          // Without connection info the hex ID is not checked, and the method returns true.
          IConnInfo connInfo = container.DataObjectLocal.GetConnInfo();

          if (connInfo != null)
          {
            if (((IConfigObject)connInfo.LocalConnPoint.AcfManager).BaseActions.CallMethod(md))
            {
              string returnValue = md.Arguments["PropertyAdapterValidateValue"].ToString();
              if (!string.IsNullOrEmpty(returnValue) && returnValue.ToUpper(CultureInfo.InvariantCulture) == "FALSE")
              {
                this.Service.UpdateIconState(false, validationState);
                return false;
              }
            }
          }

          return true;
        }

        int connIdDec;
        if (!int.TryParse(literalValue, out connIdDec))
        {
          this.FillErrorInfo(errorInfo, "Msg_ConnectionId_WrongFormat", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // For an unspecific partner the configured connection must already exist under this ID.
        if (this.ConnectionExistsWithConnectionId(connIdDec))
        {
          return true;
        }

        this.FillErrorInfo(errorInfo, "Msg_Connection_InvalidId", ErrorState.Error);
        this.Service.UpdateIconState(false, validationState);

        return false;
      }

      // Use programmed connection
      if (this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Unspecific)
      {
        this.Service.UpdateIconState(true, validationState);
        return true;
      }

      if (literalValue.Length == 0)
      {
        if (this.Service.LocalUdt != null)
        {
          this.FillErrorInfo(errorInfo, "Msg_ConnectionId_Empty", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }
      }
      else
      {
        int connIdDecNum;
        if (!int.TryParse(literalValue, out connIdDecNum))
        {
          this.FillErrorInfo(errorInfo, "Msg_ConnectionId_WrongFormat", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        // The bounds come from the settings service and are inclusive.
        if (!this.IsConnectionIdInRange(connIdDecNum))
        {
          this.FillErrorInfo(errorInfo, "Msg_ConnectionId_OutOfRange", ErrorState.Error);
          this.Service.UpdateIconState(false, validationState);
          return false;
        }

        int conflictingConnectionID;
        if (isLocalId)
        {
          // Uniqueness is checked on the target that owns the ID, leaving out the UDT currently
          // edited.
          if (!this.IsConnectionIDFree(this.Service.EditorSupport.DataContainer.LocalTarget, this.Service.LocalUdt, connIdDecNum, out conflictingConnectionID))
          {
            this.FillErrorInfo(errorInfo, "Msg_ConnectionId_Used", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }
        else
        {
          if (!this.IsConnectionIDFree(this.Service.RemoteTarget.Target, this.Service.RemoteUdt, connIdDecNum, out conflictingConnectionID))
          {
            this.FillErrorInfo(errorInfo, "Msg_ConnectionId_Used", ErrorState.Error);
            this.Service.UpdateIconState(false, validationState);
            return false;
          }
        }
      }

      this.Service.UpdateIconState(true, validationState);
      return true;
    }

    /// <summary>
    /// Checks whether the given connection ID is free.
    /// </summary>
    /// <param name="target">Target CPU</param>
    /// <param name="udt">UDT to check</param>
    /// <param name="checkID">Connection ID to check</param>
    /// <param name="freeID">When the connection is not free, the next free ID</param>
    /// <returns>TRUE if the checkID is free, otherwise FALSE.</returns>
    private bool IsConnectionIDFree(ICoreObject target, ICoreObject udt, int checkID, out int freeID)
    {
      IList<int> usedTargetIDs = WizardUtilities.GetUsedTargetIDs(WizardBlockUtilities.GetRelevantUdts(target, Service.BlockService), udt);

      // A free ID is handed back unchanged as freeID. The method returns true only in this branch.
      if (!usedTargetIDs.Contains(checkID))
      {
        freeID = checkID;
        return true;
      }

      // The ID is already taken, so step upward until an unused value is found. For example, with
      // used IDs {5, 6, 7} and checkID 5, the loop tests 6, 7 and 8 and stops at 8, so freeID
      // becomes 8. freeID is only a suggestion here; the method still returns false.
      while (usedTargetIDs.Contains(++checkID))
      {
      }
      freeID = checkID;

      return false;
    }

    /// <summary>
    /// Checks if given connection ID is in the defined range of connection IDs.
    /// </summary>
    /// <param name="connId">Connection ID to check</param>
    /// <returns>Connection ID in range == true; Connection ID NOT in range == false</returns>
    public bool IsConnectionIdInRange(int connId)
    {
      if (connId >= this.Service.SettingsService.ConnectionIdMinDec && connId <= this.Service.SettingsService.ConnectionIdMaxDec)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Checks, whether a connection with given connection id exists for the target.
    /// </summary>
    /// <param name="connId">Valid connection ID in decimal format.</param>
    /// <returns><c>True</c>, if a configured connection exists, otherwise <c>false</c>.</returns>
    private bool ConnectionExistsWithConnectionId(int connId)
    {
      IConfigObject connectableConfigObject = this.Service.EvvazaBasicsFacade.GetConfigObject(this.Service.EditorSupport.DataContainer.LocalTarget);
      if (connectableConfigObject == null)
      {
        // Should never happen.
        return false;
      }

      // Any handler in the chain that is null yields false, so the ID counts as nonexistent.
      return ((WizardPropertyAdapterHandler)this.Service.EditorSupport?.PropertyAdapterHandlerDecorator?.PropertyAdapterHandler)?.GetConfiguredConn(connectableConfigObject.ConfigObject, connId, false) != null;
    }

    /// <summary>
    /// Check, if validation of the remote connection id is required.
    /// </summary>
    /// <returns>True, if the remote connection id is required, otherwise false.</returns>
    protected virtual bool ValidationOfRemoteConnectionIdRequired()
    {
      return this.Service.RemoteTarget.TargetType == WizardControllerTargetType.Specific;
    }

    /// <summary>
    /// Fills ErrorInfo object with right values.
    /// </summary>
    /// <param name="errorInfo">Error info object</param>
    /// <param name="errorDescription">Value of the error description - an empty string is a default value</param>
    /// <param name="errorState">Error state</param>
    protected void FillErrorInfo(IErrorInfo errorInfo, string errorDescription, ErrorState errorState)
    {
      if (errorInfo == null)
      {
        return;
      }

      // The error state is always overwritten, even when an earlier handler has already written a
      // description.
      errorInfo.ErrorState = errorState;

      // If dialog or service report one - there is no need to set new one
      if (!string.IsNullOrEmpty(errorInfo.ErrorDescription))
      {
        // A description already set by a dialog or by a called handler takes priority. Only an
        // empty description gets the localized text for errorDescription, so a stale text has to
        // be cleared by whoever set it.
        return;
      }

      errorInfo.ErrorDescription = string.IsNullOrEmpty(errorDescription) ? string.Empty : new Automation.Basics.MultiLanguageString(errorDescription, typeof(Resources.Communications)).ToString();
    }

    /// <summary>
    /// Fills ErrorInfo object with right values.
    /// </summary>
    /// <param name="errorInfo">Error info object</param>
    /// <param name="resourceId">Connection Base Library error resource id - an empty string is a default value</param>
    /// <param name="errorState">Error state</param>
    protected void FillErrorInfoConnBl(IErrorInfo errorInfo, string resourceId, ErrorState errorState)
    {
      if (errorInfo == null)
      {
        return;
      }

      errorInfo.ErrorState = errorState;

      // An empty resource id changes only the state and leaves the current description as it is.
      if (string.IsNullOrEmpty(resourceId))
      {
        return;
      }

      // Unlike FillErrorInfo, this overload always replaces any existing description once a
      // resource id is given. The text comes from the connection library's resources, not from
      // this assembly's resources.
      errorInfo.ErrorDescription = this.Service.Utilities.GetResourceStringFromConnBl(resourceId);
    }

    /// <summary>
    /// Fills ErrorInfo object with right values with parameters replaced.
    /// </summary>
    /// <param name="errorInfo">Error info object</param>
    /// <param name="errorDescription">Value of the error description - an empty string is a default value</param>
    /// <param name="errorState">Error state</param>
    /// <param name="parameters">List of parameters for error description</param>
    protected void FillErrorInfo(IErrorInfo errorInfo, string errorDescription, ErrorState errorState, params object[] parameters)
    {
      if (errorInfo == null)
      {
        return;
      }

      errorInfo.ErrorState = errorState;

      // If dialog or service report one - there is no need to set new one
      if (!string.IsNullOrEmpty(errorInfo.ErrorDescription))
      {
        // An existing description is reused as the format string for the parameters. Placeholders
        // such as {0} and {1} in that text are filled in order from the parameters passed.
        errorInfo.ErrorDescription = string.Format(errorInfo.ErrorDescription, parameters);
        return;
      }

      // Parameters are passed to the localized resource here, so the resource text must contain as
      // many placeholders as this overload receives.
      errorInfo.ErrorDescription = string.IsNullOrEmpty(errorDescription) ? string.Empty : new Automation.Basics.MultiLanguageString(errorDescription, typeof(Resources.Communications), parameters).ToString();
    }

    #region Common

    /// <summary>
    /// Check, if validation of Tsap is required.
    /// </summary>
    /// <returns>True, if validation required, otherwise false.</returns>
    public bool ValidationOfTsapRequired()
    {
      if (this.Service.EditorSupport.DataContainer.DataObjectLocal == null)
      {
        return false;
      }

      WizardConnectionType connectionType = (WizardConnectionType)this.Service.EditorSupport.DataContainer.DataObjectLocal.GetValue("connectiontype");

      // Only ISO-on-TCP connections have TSAPs to validate.
      return connectionType == WizardConnectionType.ISOonTCP;
    }

    /// <summary>
    /// Check the subnet status of both interfaces with included HSystem interfaces.
    /// </summary>
    /// <param name="isLocal">True if the check may by called for the local interface, false if it is for a remote interface.</param>
    /// <returns>false if the subnets differ and the default router is not used, otherwise true.</returns>
    protected virtual bool CheckOnSubnetsWithRouter(bool isLocal)
    {
      // Get local and remote interfaces.
      ICoreObject localInterface = WizardBlockService.GetInterfaceNode(this.Service, true);
      ICoreObject remoteInterface = WizardBlockService.GetInterfaceNode(this.Service, false);

      ICoreObject localSubnet = this.Service.Navigation.GetSubnetFromNode(localInterface);
      ICoreObject remoteSubnet = this.Service.Navigation.GetSubnetFromNode(remoteInterface);

      // Without both subnets there is nothing to compare, so the router check is skipped and the
      // subnets count as matching.
      if (localSubnet == null || remoteSubnet == null)
      {
        return true;
      }

      // Only subnets that are different from each other continue to the router check. Equal
      // subnets pass at once.
      if (!(!localSubnet.Equals(string.Empty) & !remoteSubnet.Equals(string.Empty) & !localSubnet.Equals(remoteSubnet)))
      {
        return true;
      }

      object attributeSetType;
      IGenericAttributeSet attributes;
      object routerIpUsedValue;
      bool bRouterIpUsed = false;

      // Check the local router ip only - for local interface.
      if (localInterface != null & isLocal == true)
      {
        attributeSetType = localInterface.GetAttributeSet(typeof(IPersistentExpandoData), false);
        if (attributeSetType != null)
        {
          attributes = attributeSetType as IGenericAttributeSet;
          if (attributes != null)
          {
            routerIpUsedValue = attributes.GetAttribute("NodeIPDefaultRouterAddressUsed");
            if (routerIpUsedValue != null)
            {
              bRouterIpUsed = Convert.ToBoolean(routerIpUsedValue);
            }
          }
        }

        if (bRouterIpUsed == false)
        {
          return false;
        }
      }

      // Check the remote router ip only - for remote interface.
      if (!(remoteInterface == null | isLocal == true))
      {
        attributeSetType = remoteInterface.GetAttributeSet(typeof(IPersistentExpandoData), false);
        attributes = attributeSetType as IGenericAttributeSet;
        if (attributes == null)
        {
          // A remote interface without the expando attribute set fails the check.
          return false;
        }

        routerIpUsedValue = attributes.GetAttribute("NodeIPDefaultRouterAddressUsed");
        if (routerIpUsedValue != null)
        {
          bRouterIpUsed = Convert.ToBoolean(routerIpUsedValue);
        }

        return bRouterIpUsed;
      }

      // The method reaches this point only when isLocal is set and the local router flag was true,
      // or when the local interface is null.
      return true;
    }
    #endregion
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Implements IDisposable.Dispose.
    /// </summary>
    /// <remarks>If called multiple times only the the first call is executed.</remarks>
    public void Dispose()
    {
      // After the first call this passes false, so later calls do nothing.
      this.Dispose(!m_Disposed);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Internal Dispose method behind the interface Dispose. Use this method to free unmanaged resources.
    /// </summary>
    /// <param name="disposing">if set to <c>true</c> and the method was not called earlier managed resources are disposed too</param>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposing)
      {
        return;
      }

      // After disposal Service is null, so any further validation call on this instance will
      // throw.
      this.Service = null;
      this.m_Disposed = true;
    }
    #endregion
  }
}
