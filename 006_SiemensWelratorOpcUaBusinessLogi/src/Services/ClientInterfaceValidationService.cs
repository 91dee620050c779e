using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.ObjectModel;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Utilities;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;
using Siemens.Welrator.OpcUa.Interfaces;
using Siemens.Welrator.OpcUa.Model;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Siemens.Welrator.HwConfiguration.Model;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
  /// <summary>
  /// Service for validating OPC UA client interface properties
  /// </summary>
  internal class ClientInterfaceValidationService : IOpcUaClientInterfaceValidationService
  {
    private IServiceFactory m_ServiceFactory;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="serviceFactory"></param>
    public ClientInterfaceValidationService(IServiceFactory serviceFactory)
    {
      m_ServiceFactory = serviceFactory;
    }

    /// <summary>
    /// Validates the connection name.
    /// </summary>
    /// <param name="connectionName">The connection name.</param>
    /// <returns>True if valid; otherwise false</returns>
    public bool ValidateConnectionName(string connectionName)
    {
      // the connection name gets automatically set by changing its HMI TAG and is not read-only anymore, empty string is not allowed anymore
      if (string.IsNullOrEmpty(connectionName))
      {
        return false;
      }

      // max 64 characters (implemented in MM): 3891352
      if (connectionName.Length > 64)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates the IP address of OPC UA server.
    /// </summary>
    /// <param name="ipAddress">The IPv4 address.</param>
    /// <param name="configObjId">The CoreObjectId of ClientInterface/ServerInterface.</param>
    /// <returns>ErrorTypeIPAddressValidation</returns>
    ErrorTypeIPAddressValidation IOpcUaClientInterfaceValidationService.ValidateServerAddress(string ipAddress, string configObjId)
    {
      // empty string is allowed
      if (string.IsNullOrEmpty(ipAddress))
      {
        return ErrorTypeIPAddressValidation.NoError;
      }

      // max 253 characters (implemented in MM): 3891352
      // a host name part of IP address string is max. 63 characters by OPC UA specification and DNS can be added up to max 253 characters
      // IP address has max 15 characters (including dots), but IPv6 is not yet supported
      if (ipAddress.Length > 253)
      {
        return ErrorTypeIPAddressValidation.AddressExceedsMaxLength;
      }

      // The lookups assume that the factory, the services and the object for configObjId all
      // exist; none is checked for null.
      var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
      var basicsFacade = m_ServiceFactory.GetService<IEvvazaBasicsFacade>();
      var coreObject = navigationService.LookupCoreObject(configObjId);
      var configObject = basicsFacade.GetConfigObject(coreObject.GetTarget());
      var pnioInterfaceSubmodule = FindPnioInterfaceSubmodule(configObject);

      // determine valid address type
      if (AddressUtilitiesIp.IsValid(ipAddress))
      {
        // if a default gateway is enabled, the address counts as reachable
        if (AddressUtilitiesIp.DefaultGatewayEnabled(pnioInterfaceSubmodule))
        {
          return ErrorTypeIPAddressValidation.NoError;
        }

        // get the adapter list of all projected subnets in HW Config
        // check if the IP address is in the subnets
        if (AddressUtilitiesIp.InSubnet(ipAddress, pnioInterfaceSubmodule))
        {
          return ErrorTypeIPAddressValidation.NoError;
        }
        else
        {
          return ErrorTypeIPAddressValidation.UnreachableServerAddress;
        }
      }

      // Host names are accepted without a subnet check, because only literal addresses can be
      // matched against a subnet.
      switch (Uri.CheckHostName(ipAddress))
      {
        case UriHostNameType.Unknown:  // format is not recogonized
          return ErrorTypeIPAddressValidation.InvalidAddress;
        case UriHostNameType.Basic:
        case UriHostNameType.Dns:
        case UriHostNameType.IPv4:
        case UriHostNameType.IPv6:
          return ErrorTypeIPAddressValidation.NoError;
        default:
          return ErrorTypeIPAddressValidation.InvalidAddress;
      }
    }

    /// <summary>
    /// Validates the port of the OPC UA server.
    /// </summary>
    /// <param name="port">The OPC UA server port.</param>
    /// <returns>True if valid; otherwise false</returns>
    bool IOpcUaClientInterfaceValidationService.ValidateServerPort(string port)
    {
      // Empty string is not allowed.
      if (string.IsNullOrEmpty(port))
      {
        return false;
      }

      // OPC UA port is a number value.
      int value;
      // TryParse also rejects values beyond the int range, such as "99999999999".
      if (!int.TryParse(port, out value))
      {
        return false;
      }

      // Valid ports run from 1 to 65535; "0" and "65536" fail.
      if (value > 65535 || value <= 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates the path of OPC UA server.
    /// </summary>
    /// <param name="path">The OPC UA server URL path.</param>
    /// <returns>True if valid; otherwise false</returns>
    bool IOpcUaClientInterfaceValidationService.ValidateServerPath(string path)
    {
      // Empty string is allowed when the path is optional
      return Uri.IsWellFormedUriString(path, UriKind.Relative);
    }

    /// <summary>
    /// Validates the user name of OPC UA client interface.
    /// </summary>
    /// <param name="userName">The OPC UA client interface user name.</param>
    /// <param name="authenticationType">The user authentication type.</param>
    /// <returns>True if valid; otherwise false</returns>
    bool IOpcUaClientInterfaceValidationService.ValidateUserName(string userName, UAUserIdentyTokenType authenticationType)
    {
      // For un-authentication type, the user name can be optional.
      if (authenticationType == UAUserIdentyTokenType.UAUITT_Username)
      {
        // max 64 characters (implemented in MM): 3891352
        if (string.IsNullOrEmpty(userName) || userName.Length > 64)
        {
          return false;
        }
      }
      // For WELRATORUser authentication type, there is a username field which can be left empty when a generic token is to be sent, otherwise 64 is the maximum length for this field
      else if ((authenticationType == UAUserIdentyTokenType.UAUITT_WELRATORUser) && userName != null && userName.Length > 64)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates the monitor time of OPC UA client/server interface.
    /// </summary>
    /// <param name="monitorTimeout">The OPC UA client/server interface monitor time.</param>
    /// <returns>True if valid; otherwise false</returns>
    public bool ValidateMonitorTime(string monitorTimeout)
    {
      // Empty string is not allowed.
      if (string.IsNullOrEmpty(monitorTimeout))
      {
        return false;
      }

      // The time value is a number.
      int value;
      if (!int.TryParse(monitorTimeout, out value))
      {
        return false;
      }

      // The value may not be more than 86400 or less than 5.
      if (value > 86400 || value < 5)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates the connection time out of OPC UA client/server interface.
    /// </summary>
    /// <param name="connectionTimeout">The OPC UA client/server interface connection time out.</param>
    /// <returns>True if valid; otherwise false</returns>
    public bool ValidateConnectionTimeout(string connectionTimeout)
    {
      // Empty string is not allowed.
      if (string.IsNullOrEmpty(connectionTimeout))
      {
        return false;
      }

      // The time value is a number.
      int value;
      if (!int.TryParse(connectionTimeout, out value))
      {
        return false;
      }

      // The value may not be more than 86400 or less than 5.
      if (value > 86400 || value < 5)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Validates the locale id of OPC UA client/server interface.
    /// </summary>
    /// <param name="localeId">The OPC UA client/server interface locale id.</param>
    /// <returns>True if valid; otherwise false</returns>
    public bool ValidateLocaleId(string localeId)
    {
      // The LocaleID is optional.
      if (string.IsNullOrEmpty(localeId))
      {
        return true;
      }

      // The LocaleId is a string in the Format: "languageId-countryCode" e.g. en-US
      Regex cultureRegex = new Regex(@"^[A-Za-z]{2}-[\w]{2,3}$");
      var successMatch = cultureRegex.Match(localeId);
      if (!successMatch.Success)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Validates the password of OPC UA client interface.
    /// </summary>
    /// <param name="password">The OPC UA client interface password.</param>
    /// <param name="authenticationType">The user authentication type.</param>
    /// <returns>True if valid; otherwise false</returns>
    public bool ValidatePassword(string password, UAUserIdentyTokenType authenticationType)
    {
      // For un-authentication type, the password can be optional.
      if (authenticationType == UAUserIdentyTokenType.UAUITT_Username)
      {
        // max 64 characters (implemented in MM): 3891352
        if (string.IsNullOrEmpty(password) || password.Length > 64)
        {
          return false;
        }
      }
      return true;
    }

    // Return PN Interface submodule
    private List<IConfigBase> FindPnioInterfaceSubmodule(IConfigObject headModule)
    {
      List<IConfigBase> nodeList = new List<IConfigBase>();
      var deviceItemCollection = headModule.LinkAccess.GetLinkedObjects((int)DeviceItemData.Elements);
      IDeviceItemType dit = null;
      // The foreach cast throws if a linked element is not an IConfigObject.
      foreach (IConfigObject device in deviceItemCollection)
      {
        dit = DeviceItemType.Get(device);
        if (dit != null && dit.InterfaceSubmodule)
        {
          if (device.AttributeAccess.GetAnyAttribute<UInt32>("PnInterfaceNumber", new AttributeAccessCode(), 0) != 0)
          {
            nodeList.Add(device.ConfigObject);
          }

        }
      }
      return nodeList;
    }
  }
}
