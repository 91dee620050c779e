/*
 * Keeps client interface list handlers addressable by core object id: removing, restoring,
 * changing attributes and lookup, including a Try form with an out handler. It also maps a handler
 * id to its list type and creates a handler factory bound to a client configuration data handler.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface IClientInterfaceListHandlerService
    {
        void Remove(string coreObjectId);
        void Restore(string coreObjectId);
        void ChangeAttributes(string coreObjectId);
        bool FindClientInterfaceListHandler(string clientInterfaceName, IInterfaceListHandler handler);
        string GetClientInterfaceListTypeById(string listHandlerId);
        IInterfaceListHandler GetClientInterfaceListHandler(string coreObjectId);
        IClientInterfaceListHandlerFactory CreateClientInterfaceListHandlerFactory(
            IClientConfigurationDataHandler configurationDataHandler);
        bool TryGetListByCoreObjectId(string coreObjectId, out IInterfaceListHandler clientInterfaceListHandler);
    }
}
