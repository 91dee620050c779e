/*
 * Extracts dropped nodes from drag event arguments as typed lists of data nodes, list nodes,
 * server list nodes or UaDataSimaticNode, and checks whether there is anything to drop.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal interface IDragDropNodeService
    {
        List<UaDataNode> GetNodes(DragEventArgs args);
        List<ListDataNode> GetListDataNodes(DragEventArgs args);
        List<ListDataNode> GetListServerDataNodes(DragEventArgs args);
        List<UaDataSimaticNode> GetListUaDataNodes(DragEventArgs args);
        bool HasNodesToDrop(DragEventArgs args);
    }

}
