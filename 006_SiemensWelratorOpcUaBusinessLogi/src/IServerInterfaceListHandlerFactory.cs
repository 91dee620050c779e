/*
 * Creates and tracks server interface list handlers. It creates one by type, core object id and
 * name, and gets a group by string key. Each Try member returns success as a bool: finding by core
 * object id, adding a node to an interface, and disposing by id.
 */
using JetBrains.Annotations;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IServerInterfaceListHandlerFactory
  {
    IInterfaceListHandler CreateInterfaceListHandler(ServerInterfaceListTypes.Types clientInterfaceType, string coreObjectId, string name);
    List<IInterfaceListHandler> GetServerInterfaceListHandlers(string what);
    bool TryGetByCoreId(string coreOjbectId, out IInterfaceListHandler theList);
    bool TryAddNodeToServerClientInterface(UaDataNode anyNode, [NotNull] string coreObjectId);
    bool TryDisposeServerInterfaceListHandlerByCoreObjectId(string coreObjectId);
  }
}
