/*
 * Base wrapper that pairs a raw node with the node set it came from and with the factory that
 * builds domain objects. The node id, browse name and namespace indices are each converted once,
 * on first access, and then cached. Derived classes use GetOpcUaType to turn a type-definition
 * reference into a domain type by looking it up in the same node set.
 */
using System;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    internal abstract class OpcUaNode<T> : IOpcUaNode 
        where T : UaNode
    {
        private readonly Lazy<OpcUaNodeIdBase> m_NodeId;
        private readonly Lazy<OpcUaFullQualifiedName> m_BrowseName;
        private readonly Lazy<OpcUaNodeNamespaceIndices> m_NodeNamespaceIndices;
        
        protected OpcUaNode(T node, UaNodeSet uaNodeSet, IOpcUaPublicDomainObjectsFactory domainObjectsFactory)
        {
            // All three arguments are required because the lazy members below dereference them
            // without further checks.
            if (node == null) throw new ArgumentNullException(nameof(node));
            if (uaNodeSet == null) throw new ArgumentNullException(nameof(uaNodeSet));
            if (domainObjectsFactory == null) throw new ArgumentNullException(nameof(domainObjectsFactory));

            this.DomainObjectsFactory = domainObjectsFactory;

            this.Node = node;
            this.UaNodeSet = uaNodeSet;

            // The factory calls run only when a property is first read, so constructing wrappers
            // does no conversion work.
            this.m_NodeId = new Lazy<OpcUaNodeIdBase>(() => this.DomainObjectsFactory.CreateOpcUaNodeId(this.Node.NodeId, this.UaNodeSet));
            this.m_BrowseName = new Lazy<OpcUaFullQualifiedName>(() => this.DomainObjectsFactory.CreateFullQualifiedName(this.Node.BrowseName, this.UaNodeSet));
            // The indices are read straight from the raw node id without going through the
            // factory.
            this.m_NodeNamespaceIndices = new Lazy<OpcUaNodeNamespaceIndices>(() => OpcUaNodeNamespaceIndices.From(this.Node.NodeId.GlobalNSIndex, this.Node.NodeId.LocalNSIndex));
        }

        protected T Node { get; }

        protected UaNodeSet UaNodeSet { get; }

        protected IOpcUaPublicDomainObjectsFactory DomainObjectsFactory { get; }

        /// <summary>
        /// Reading Namespace forces the node id conversion if it has not happened yet.
        /// </summary>
        protected string Namespace => this.NodeId.NamespaceUri;

        #region Implementation of IOpcUaNode

        public OpcUaNodeIdBase NodeId => this.m_NodeId.Value;

        public OpcUaNodeNamespaceIndices NodeNamespaceIndices => this.m_NodeNamespaceIndices.Value;

        public OpcUaFullQualifiedName BrowseName => this.m_BrowseName.Value;
        
        #endregion


        protected IOpcUaType GetOpcUaType(NodeId refNode)
        {
            IOpcUaType opcUaType = null;
            // Null is returned when the reference is null, does not resolve in the node set, or
            // resolves to a node that is not a type.
            if (refNode != null)
            {
                UaType foundTypeDefinition = this.UaNodeSet.Lookup(refNode) as UaType;
                if (foundTypeDefinition != null)
                {
                    // The result is whatever the factory writes to its out parameter, and the
                    // boolean return value is not checked.
                    this.DomainObjectsFactory.TryCreateOpcUaNodeType(foundTypeDefinition, this.UaNodeSet, out opcUaType);
                }
            }

            return opcUaType;
        }
    }
}
