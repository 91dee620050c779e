/*
 * Manages server interface list handlers held in a dictionary of handler lists keyed by string. It
 * declares adding a list of a given type, removal, clearing, membership checks, lookup by core
 * object id and filtering by list type.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    interface IServerInterfaceListsHandler
    {
        IDictionary<string, List<IInterfaceListHandler>> GetServerInterfaceHandlers { get; }
        /// <summary>
        /// Omitting coreObjectId or name passes an empty string for it.
        /// </summary>
        IInterfaceListHandler AddList(ServerInterfaceListTypes.Types type, string coreObjectId = "", string name = "");
        void RemoveList(IInterfaceListHandler listHandler);
        void ClearAll();
        bool Contains(IInterfaceListHandler listHandler);
        IInterfaceListHandler FindByCoreObject(string coreObjectId);

        List<IInterfaceListHandler> GetServerInterfaceNodeLists(ServerInterfaceListTypes.Types types);
    }
}
