/*
 * Records which UDT backs a client-interface node, storing ids, names and the UDT guid as strings.
 * The full constructor copies the node id and type from a ListDataNode, the owning list's id and
 * name, and the UDT's guid and name, tolerating a null list or UDT. For array types it stores the
 * element type instead of the full type text.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System.Text.RegularExpressions;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    internal class UdtLink
    {
        public string NodeId { get; set; }
        public string NodeDataType { get; set; }
        public OpcUaObjectType ObjectType { get; set; }
        public string NodeListCoreObjectId { get; set; }
        public string NodeListName { get; set; }
        public string UdtGuid { get; set; }
        public string UdtName { get; set; }

        public UdtLink()
        { }

        public UdtLink(IDataNode node, IInterfaceListHandler nodeList, ICoreObject udt, OpcUaObjectType objectType)
        {
            NodeListCoreObjectId = nodeList?.CoreObjectId;
            NodeListName = nodeList?.Name;

            var nodeAsListDataNode = node as ListDataNode;
            NodeId = nodeAsListDataNode?.NodeId;

            // Non-list nodes leave NodeId and NodeDataType null; non-array types keep NodeType
            // unchanged.
            NodeDataType = nodeAsListDataNode != null && IsArray(nodeAsListDataNode, out var dataType)
                ? dataType
                : nodeAsListDataNode?.NodeType;

            ObjectType = objectType;
            UdtGuid = udt?.Guid.ToString();
            UdtName = udt?.GetName();
        }

        private bool IsArray(ListDataNode node, out string dataType)
        {
            dataType = string.Empty;
            // Matches text such as "3] of Int". The element type is taken as the last
            // space-separated word after the last ']', so "Array[0..3] of Int" gives "Int".
            Regex arrayPattern = new Regex(@"\d*.\sof\s.*$");
            var match = arrayPattern.Match(node.NodeType);
            if (match.Success)
            {
                dataType = match.Captures[0].Value.Split(']').LastOrDefault()?.Split(' ').LastOrDefault();
                return true;
            }

            return false;
        }
    }
}
