/*
 * Walks a tree depth-first and wraps each node with a link to its parent's wrapper, so every
 * result can report the path from the root to itself.
 */
namespace Siemens.Welrator.Tech.TmBase.Utilities
{
    using System;
    using System.Collections.Generic;

    public class NodeInfo<TNode> where TNode : class
    {
        private NodeInfo(NodeInfo<TNode> parent, TNode node)
        {
            this.Parent = parent;
            this.Node = node;
        }

        public TNode Node { get; private set; }

        public NodeInfo<TNode> Parent { get; private set; }

        public IEnumerable<TNode> FullPath
        {
            get
            {
                // Collects from this node upwards and then reverses the list. For root R, child X
                // and grandchild Y, the FullPath of Y is R, X, Y.
                var result = new List<TNode> { Node };
                for (var walker = this.Parent; walker != null; walker = walker.Parent)
                {
                    result.Add(walker.Node);
                }
                result.Reverse();
                return result;
            }
        }

        public static IEnumerable<NodeInfo<TNode>> GetRecursive(TNode node, Func<TNode, IEnumerable<TNode>> getChildren)
        {
            return GetRecursive(node, getChildren, null);
        }

        /// <summary>
        /// Lazily yields the node before its children. A null child list ends that branch.
        /// </summary>
        private static IEnumerable<NodeInfo<TNode>> GetRecursive(TNode node, Func<TNode, IEnumerable<TNode>> getChildren, NodeInfo<TNode> parent)
        {
            var result = new NodeInfo<TNode>(parent, node);
            yield return result;

            var children = getChildren(node);
            if (children == null)
            {
                yield break;
            }

            foreach (var child in children)
            {
                foreach (var recursiveResult in GetRecursive(child, getChildren, result))
                {
                    yield return recursiveResult;
                }
            }
        }
    }
}
