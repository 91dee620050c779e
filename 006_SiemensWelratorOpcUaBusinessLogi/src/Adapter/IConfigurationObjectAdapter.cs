/*
 * Wraps one configuration object, which is why no member takes a core object id: the id comes from
 * ConfigurationCoreObjectId. It hands out the property and node list handlers, and backs up or
 * restores properties through streams. It moves nodes and the XML client interface in and out as
 * streams or through list handlers, and deletes a list's nodes.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System.IO;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IConfigurationObjectAdapter
  {
    string ConfigurationCoreObjectId { get; }

    IClientPropertiesDataHandler GetConnectionParameterDataHandler();
    void BackupClientInterfaceProperties(Stream saveTo);
    void RestoreClientInterfaceProperties(Stream restoreFrom);

    // read handle all node lists from one client interface
    IClientInterfaceListsHandler GetNodeListsHandler();

    Stream GetNodesStream(IInterfaceListHandler handler);
    bool SetNodesStream(Stream stream);
    bool GetNodes(IInterfaceListHandler handler);
    /// <summary>
    /// Besides the list handler, it takes the changed node and its previous name.
    /// SetNodesWithoutCommand takes only the handler.
    /// </summary>
    void SetNodes(IInterfaceListHandler handler, IDataNode dataNode, string oldName);
    void SetNodesWithoutCommand(IInterfaceListHandler handler);

    // xml client interface
    Stream GetXmlClientInterface();
    void SetXmlClientInterface(Stream stream);
    /// <summary>
    /// Has the same stream parameter as SetXmlClientInterface and is a separate entry point beside
    /// it.
    /// </summary>
    void SetXmlClientInterfaceWithoutCommand(Stream stream);

    void SetClientInterfaceProperties(IClientPropertiesDataHandler clientPropertiesDataHandler);

    void DeleteNodes(IInterfaceListHandler handler);
  }
}
