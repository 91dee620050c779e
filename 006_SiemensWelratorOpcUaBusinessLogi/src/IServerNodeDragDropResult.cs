/*
 * Server counterpart of INodeDragDropResult with a server list type; again Data is the only
 * settable member.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IServerNodeDragDropResult
  {
    IInterfaceListHandler InterfaceListHandler { get; }
    ServerInterfaceListTypes.Types InterfaceType { get; }
    IDataNode DataNode { get; }
    object Data { get; set; }
    string CoreObjectId { get; }
    string CorrespondingClientInterfaceId { get; }
  }
}
