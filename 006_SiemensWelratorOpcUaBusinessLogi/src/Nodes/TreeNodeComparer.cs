using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Comparer to diferenciate nodes
    /// </summary>
    internal class TreeNodeComparer
    {
        /// <summary>
        /// Contains the regte node
        /// </summary>
        /// <param name="node">node to chiek</param>
        /// <param name="listOfNodes">all other nodes</param>
        /// <returns>True if contains the node isnide list</returns>
        public static bool Contains(object node, IEnumerable<object> listOfNodes)
        {
            // Stops at the first match; an empty list gives false, and a node without an
            // identifier never matches anything, not even itself.
            return listOfNodes.Any<object>(listNode => CompareNode(node, listNode));
        }

        private static bool CompareNode(object node1, object node2)
        {
            var id1 = NodeId(node1);
            // Checked before the second lookup, so nodes lacking an identifier never count as
            // equal.
            if (id1 == null) return false;
            var id2 = NodeId(node2);
            if (id2 == null) return false;
            // Strings compare by value here, so two different node objects with equal identifiers
            // match.
            return id1 == id2;
        }

        private static string NodeId(object node)
        {
            return (node as IDataNode)?.CorrespondingConfigurationObjectId;
        }
    }
}
