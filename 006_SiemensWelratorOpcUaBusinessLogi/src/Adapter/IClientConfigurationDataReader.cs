/*
 * Reads a client interface's stored data by core object id. It returns the property and node list
 * handlers and the XML client interface stream, and gives a list's nodes either as a stream or
 * loaded into the handler, with a bool result.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using System.IO;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IClientConfigurationDataReader
  {
    IClientPropertiesDataHandler ReadClientProperties(string coreObjectId);
    void BackupClientProperties(string coreObjectId, Stream saveTo);
    IClientInterfaceListsHandler ReadNodeLists(string coreObjectId);
    Stream ReadNodesStream(IInterfaceListHandler handler);
    bool ReadNodes(IInterfaceListHandler handler);
    Stream ReadXmlClientInterface(string coreObjectId);
  }
}
