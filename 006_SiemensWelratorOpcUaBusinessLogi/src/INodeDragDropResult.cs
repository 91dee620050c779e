/*
 * Drag-and-drop result for a client interface list: handler, list type, data node, core object and
 * client interface ids, and Data, its only settable property.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface INodeDragDropResult
  {
    IInterfaceListHandler ClientInterfaceListHandler { get; }
    ClientInterfaceListTypes.Types ClientInterfaceType { get; }
    IDataNode DataNode { get; }
    object Data { get; set; }
    string CoreObjectId { get; }
    string CorrespondingClientInterfaceId { get; }
  }
}
