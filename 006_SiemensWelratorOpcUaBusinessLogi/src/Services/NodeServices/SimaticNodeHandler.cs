using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Moves dragged nodes of a server interface built from PLC data: into the list (the root level) or
    /// under the node they are dropped on, and takes away the local data they held before.
    /// </summary>
    internal static class SimaticNodeHandler
    {
        /// <summary>
        /// whether the target is a node built from PLC data
        /// </summary>
        internal static bool IsUaDataSimaticNode(object target)
        {
            return target is UaDataSimaticNode || (target as System.IServiceProvider)?.GetService(typeof(UaDataSimaticNode)) != null;
        }

        /// <summary>
        /// whether the target is a node of the interface editor itself
        /// </summary>
        internal static bool IsUaDataSimaticEditorNode(object target)
        {
            return target is UaDataWelratorEditorNode || (target as System.IServiceProvider)?.GetService(typeof(UaDataWelratorEditorNode)) != null;
        }

        /// <summary>
        /// whether the target (or the node behind a row) is an object
        /// </summary>
        internal static bool IsDropTargetAnObject(object target)
        {
            return AsDataNode(target)?.IsObject == true;
        }

        /// <summary>
        /// whether the target has no parent node, i.e. it lies at the root of the list
        /// </summary>
        internal static bool IsDropTargetUnderneathARoot(object target)
        {
            var node = AsDataNode(target);
            return node == null || !(node.Parent is AbstractDataNode);
        }

        /// <summary>
        /// inserts the nodes into a list (at its root) or under a node, starting at the index
        /// </summary>
        internal static void InsertNodesAtRoot(IReadOnlyList<UaDataSimaticNode> nodes, object target, int index)
        {
            if (nodes == null || target == null)
            {
                return;
            }
            if (target is IInterfaceListHandler listHandler)
            {
                var listNodes = listHandler.GetListNodes().ToList();
                index = index < 0 || index > listNodes.Count ? listNodes.Count : index;
                listNodes.InsertRange(index, nodes);
                listHandler.SetListNodes(listNodes);
                return;
            }
            if (AsDataNode(target) is UaDataSimaticNode parent)
            {
                foreach (var node in nodes)
                {
                    parent.InsertNode(index++, node);
                    node.Parent = parent;
                }
            }
        }

        /// <summary>
        /// inserts the nodes behind the target, under the target's parent
        /// </summary>
        internal static void InsertNodesAtDropTargetsParent(IReadOnlyList<UaDataSimaticNode> nodes, UaDataNode target, out UaDataSimaticNode parentNode, out int index)
        {
            parentNode = AsDataNode(target)?.Parent as UaDataSimaticNode;
            index = -1;
            if (parentNode == null || nodes == null)
            {
                return;
            }
            var children = parentNode.EvaluateChildren().ToList();
            index = children.IndexOf(AsDataNode(target));
            InsertNodesAtRoot(nodes, parentNode, index + 1);
        }

        /// <summary>
        /// takes the nodes out of the list (and out of their parents) before they are inserted again
        /// </summary>
        internal static void RemoveLocalData(IReadOnlyList<UaDataSimaticNode> nodes, IInterfaceListHandler listHandler, IServiceFactory serviceFactory, string configurationObjectId)
        {
            if (nodes == null)
            {
                return;
            }
            if (listHandler != null)
            {
                var remaining = listHandler.GetListNodes().Where(n => !nodes.Contains(n)).ToList();
                listHandler.SetListNodes(remaining);
            }
            foreach (var node in nodes)
            {
                (node.Parent as UaDataSimaticNode)?.RemoveNode(node);
            }
        }

        /// <summary>
        /// takes the nodes out of where they were and inserts them at the root of the list
        /// </summary>
        internal static void RemoveLocalDataAndInsertNodesAtRoot(IReadOnlyList<UaDataSimaticNode> nodes, IInterfaceListHandler listHandler, IServiceFactory serviceFactory, string configurationObjectId, int index = 0)
        {
            RemoveLocalData(nodes, listHandler, serviceFactory, configurationObjectId);
            foreach (var node in nodes ?? Enumerable.Empty<UaDataSimaticNode>())
            {
                node.Parent = null;
            }
            InsertNodesAtRoot(nodes, listHandler, index);
        }

        private static AbstractDataNode AsDataNode(object target)
        {
            return target as AbstractDataNode ?? (target as System.IServiceProvider)?.GetService(typeof(IDataNode)) as AbstractDataNode;
        }
    }
}
