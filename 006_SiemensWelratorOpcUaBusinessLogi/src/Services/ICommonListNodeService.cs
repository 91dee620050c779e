using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// provides common methods for client and server side functionalities
    /// </summary>
    interface ICommonListNodeService
    {
        /// <summary>
        /// The string parameter selects which handlers are returned.
        /// </summary>
        List<IInterfaceListHandler> GetClientInterfaceListHandlers(string what);

        IInterfaceListHandler CreateInterfaceListHandler(ClientInterfaceListTypes.Types type,
            string coreObjectId, string name);

        /// <summary>
        /// Loads a handler by its id and binds it to the given core object.
        /// </summary>
        IInterfaceListHandler LoadClientInterface(string handlerId, string coreObjectId);

        /// <summary>
        /// Finds a client interface list handler. Useful for file->open
        /// because listhandler is not in cache while loading project at startup.
        /// If it's not created, it will be created and cached.
        /// </summary>
        /// <param name="handlerId">the list handlers id</param>
        IInterfaceListHandler FindClientInterfaceListHandler(string handlerId);

        /// <summary>
        /// finds a client interface list handler by given coreObject id
        /// </summary>
        /// <param name="coreObjectId">the list handlers coreObject id</param>
        IInterfaceListHandler FindClientInterfaceListHandlerByCoreObjectId(string coreObjectId);

        /// <summary>
        /// Returns nothing, so the nodes are written into the handler that is passed in.
        /// </summary>
        void GetHandlersNodes(IInterfaceListHandler handler);
        void UpdateHandlerNameByCoreObject(IInterfaceListHandler handler, string coreObjectId);
        /// <summary>
        /// Reports through the returned bool whether a handler for the core object was updated.
        /// </summary>
        bool UpdateHandlerByCoreObject(string coreObjectId);
        /// <summary>
        /// Reads the nodes for a configuration id and returns the handler that holds them.
        /// </summary>
        IInterfaceListHandler ReadHandlersNodes(string configurationId);
    }
}
