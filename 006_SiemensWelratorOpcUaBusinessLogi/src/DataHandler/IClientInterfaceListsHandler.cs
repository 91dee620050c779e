/*
 * Holds the node lists of one client interface, grouped as handler lists under string keys. It
 * supports add, remove, membership and per-type lookup.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
  internal interface IClientInterfaceListsHandler
  {
    IDictionary<string, List<IInterfaceListHandler>> GetClientInterfaceHandlers { get; }
    /// <summary>
    /// coreObjectId and name default to empty strings, not null.
    /// </summary>
    IInterfaceListHandler AddList(ClientInterfaceListTypes.Types type, string coreObjectId = "", string name="");
    void RemoveList(IInterfaceListHandler listHandler);
    bool Contains(IInterfaceListHandler listHandler);
    List<IInterfaceListHandler> GetClientInterfaceNodeLists(ClientInterfaceListTypes.Types types);
  }
}
