/*
 * Declares a registry of client interface list handlers: create them, look them up by handler id
 * or core-object id, check membership and name clashes, add UA data nodes, and clear all of them.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    internal interface IClientInterfaceListHandlerFactory
    {
        List<IInterfaceListHandler> GetClientInterfaceListHandlers(string what);

        IInterfaceListHandler CreateInterfaceListHandler(ClientInterfaceListTypes.Types clientInterfaceType, string coreObjectId, string name);

        IInterfaceListHandler AddNodeToListHandler(UaDataNode anyNode, ClientInterfaceListTypes.Types clientInterfaceType);

        ClientInterfaceListTypes.Types GetInterfaceType(string listHandlerId);

        void ClearAll();

        bool Contains(IInterfaceListHandler listHandler);

        bool Contains(string listHandlerId);

        bool ContainsHandlerWithSameName(string clientInterfaceName, IInterfaceListHandler handler);

        /// <summary>
        /// Try-pattern lookups: a bool result with the handler in the out parameter.
        /// </summary>
        bool TryGet(string listHandlerId, out IInterfaceListHandler clientInterfaceListHandler);

        bool TryGetByCoreId(string coreObjectId, out IInterfaceListHandler clientInterfaceListHandler);

        /// <summary>
        /// Tries to add a node to the server client interface, reporting the outcome as a bool.
        /// </summary>
        bool TryAddNodeToServerClientInterface(UaDataNode anyNode);
    }
}
