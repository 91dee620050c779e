/*
 * Wraps one server interface, which is addressed through ConfigurationCoreObjectId instead of
 * per-call ids. It gets and sets the runtime enabled flag and the XML interface stream. It also
 * hands out node list handlers, sets nodes and XML extensions, and reads and writes the welrator
 * interface node lists.
 */
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using System.Collections.Generic;
using System.IO;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IServerConfigurationObjectAdapter
  {
    string ConfigurationCoreObjectId { get; }

    bool GetRuntimeEnabledFlag();
    void SetRuntimeEnabledFlagWithoutCommand(bool bEnabled);

    void SetXmlInterface(Stream stream);
    void SetXmlInterfaceWithoutCommand(Stream stream);
    Stream GetXmlInterface();

    IServerInterfaceListsHandler GetNodeListsHandler();
    void SetNodes(IInterfaceListHandler handler);
    void SetXmlExtensions(IReadOnlyList<IWelratorExtensionInformation> extensionList);

    void SetXmlExtensionsWithoutCommand(IReadOnlyList<IWelratorExtensionInformation> extensionList);
    /// <summary>
    /// All three parameters are strings (block name, old block name, id), so the compiler cannot
    /// catch swapped arguments; keep the order.
    /// </summary>
    void WelratorInterfaceAdjustLocalData(string blockName, string oldBlockName, string id);
    void SetWelratorInterfaceNodes(IInterfaceListHandler handler);
    IServerInterfaceListsHandler GetWelratorInterfaceNodeListsHandler();
  }
}
