/*
 * Declares lookup and removal of interface list handlers by core object id.
 * TryGetListByCoreObjectId returns a bool and hands the handler back through an out parameter.
 * GetClientInterfaceListTypeById reports the list type as a string.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IServerInterfaceListHandlerService
    {
        bool TryGetListByCoreObjectId(string objectId, out IInterfaceListHandler handler);

        void Remove(string objectId);
        /// <summary>
        /// The handler here is a plain argument rather than an out parameter, so the caller only
        /// receives a bool.
        /// </summary>
        bool FindServerInterfaceListHandler(string clientInterfaceName, IInterfaceListHandler handler);

        string GetClientInterfaceListTypeById(string listHandlerId);

        IInterfaceListHandler GetClientInterfaceListHandler(string coreObjectId);
    }
}
