/*
 * Write-side partner of the client reader. For a core object id it stores or restores properties
 * from a stream, writes a list's nodes from its handler or as a stream with a bool result, and
 * writes the XML client interface.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using System.IO;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Adapter
{
  internal interface IClientConfigurationDataWriter
  {
    void WriteClientProperties(string coreObjectId, IClientPropertiesDataHandler clientPropertiesDataHandler);
    void RestoreClientProperties(string coreObjectId, Stream restoreFrom);

    // read write lists / connections
    void WriteNodes(IInterfaceListHandler handler);
    bool WriteNodesStream(string coreObjectId, Stream stream);
    void WriteXmlClientInterface(string coreObjectId, Stream stream);
  }
}
