namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    using global::OpcUa.Itf.Interfaces.PublicDomainObjects;
    using global::OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
    using Siemens.Welrator.OpcUa.Base.Types;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// This class is the implementation of the UA-Object (<see cref="IOpcUaObject" />).
    /// </summary>
    class OpcUaObject : OpcUaMappingNode<UaObject>, IOpcUaObject
    {
        private readonly OpcUaServerInterfacePropertiesCollection m_ServerInterfacePropertiesCollection;
        private readonly Lazy<OpcUaServerInterfaceProperties> m_OpcUaServerInterface;

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaObject" /> class.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="uaNodeSet">The ua node set.</param>
        /// <param name="serverInterfacePropertiesCollection">The server interface properties collection.</param>
        /// <param name="opcUaPublicDomainObjectsFactory">The factory for the OPC-UA public domain objects.</param>
        /// <param name="changeRecorder">The change recorder.</param>
        public OpcUaObject(
            UaObject node,
            UaNodeSet uaNodeSet,
            OpcUaServerInterfacePropertiesCollection serverInterfacePropertiesCollection,
            IOpcUaPublicDomainObjectsFactory opcUaPublicDomainObjectsFactory,
            IChangeRecorder changeRecorder)
            : base(node, uaNodeSet, changeRecorder, opcUaPublicDomainObjectsFactory)
        {
            if (serverInterfacePropertiesCollection == null)
            {
                throw new ArgumentNullException(nameof(serverInterfacePropertiesCollection));
            }

            m_ServerInterfacePropertiesCollection = serverInterfacePropertiesCollection;

            // Resolution is deferred until ServerInterfaceProperties is first read, so
            // constructing the object never fails for an unknown FilterId. Lazy<T> in its default
            // mode caches an exception thrown by the factory, so every later read rethrows the
            // same InvalidOperationException.
            m_OpcUaServerInterface = new Lazy<OpcUaServerInterfaceProperties>(() =>
            {
                if (!m_ServerInterfacePropertiesCollection.TryGetServerInterfaceProperties(Node.FilterId, out OpcUaServerInterfaceProperties opcUaServerInterface))
                {
                    throw new InvalidOperationException($"Cannot get server interface for {Node.FilterId} for OpcUaObject {BrowseName}");
                }

                return opcUaServerInterface;
            });
        }

        /// <summary>
        /// Gets the OPC UA server interface properties.
        /// </summary>
        /// <value>The OPC UA server interface properties.</value>
        public OpcUaServerInterfaceProperties ServerInterfaceProperties => m_OpcUaServerInterface.Value;

        /// <summary>
        /// Tries to get an node specified by BrowseName.
        /// </summary>
        /// <typeparam name="T">Desired OPC UA node type. See <see cref="IOpcUaMappingNode"/></typeparam>
        /// <param name="name">Qualified name to be searched for.</param>
        /// <param name="referenceType">
        /// Restrict getting nodes by a specific reference type (<see cref="OpcUaReferenceType"/>).
        /// </param>
        /// <param name="foundNode">The found node, can be null.</param>
        /// <returns>Access status: NodeFound, NoNodeFoundForPredicate, ReferenceTypeNodeIdInvalid, NamespaceNotExisting</returns>
        public OpcUaNodeAccessStatus TryGetSingleNode<T>(OpcUaFullQualifiedName name, OpcUaReferenceType referenceType, out T foundNode) where T : class, IOpcUaMappingNode
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (referenceType == null)
            {
                throw new ArgumentNullException(nameof(referenceType));
            }

            // The out parameter must be assigned before the early returns below, so callers get
            // null on every failure status.
            foundNode = null;

            // The reference type is resolved against this node set first. If it fails, no browsing
            // takes place.
            if (!DomainObjectsFactory.TryCreateNodeId(referenceType.ReferenceNodeId, UaNodeSet, out NodeId referenceNodeId))
            {
                return OpcUaNodeAccessStatus.ReferenceTypeNodeIdInvalid;
            }

            var browseNsIndex = UaNodeSet.GlobalNamespaces.FindGlobalNamespaceIndex(name.NamespaceUri);

            // A result of -1 means the namespace URI is not in the node set's global namespace
            // table, so no child could match and the scan is skipped.
            if (browseNsIndex == -1)
            {
                return OpcUaNodeAccessStatus.NamespaceNotExisting;
            }

            // Lookup results that are null, or that have no BrowseName, are dropped rather than
            // throwing. A node matches only when the name (compared with string.Equals, so
            // case-sensitive) and the namespace index both match. The same name in another
            // namespace does not count.
            ICollection<UaNode> findAllNodes =
                (from childNode in Node.FindReferences(referenceNodeId).Select(t => UaNodeSet.Lookup(t.RefNodeId))
                 where childNode?.BrowseName?.Name.Equals(name.Name) == true && childNode?.BrowseName?.NamespaceIndex.Equals(browseNsIndex) == true
                 select childNode).ToList();

            return CheckAndCreateNode(out foundNode, findAllNodes);
        }

        /// <summary>
        /// Tries to get an node specified by an TypeNodeId.
        /// </summary>
        /// <typeparam name="T">Desired OPC UA node type. See <see cref="IOpcUaMappingNode" /></typeparam>
        /// <param name="opcUaTypeNodeId">TypeNodeId to be searched for.</param>
        /// <param name="referenceType">
        /// Restrict getting nodes by a specific reference type (<see cref="OpcUaReferenceType" />).
        /// </param>
        /// <param name="foundNode">The found node.</param>
        /// <returns>
        /// Access status: NodeFound, NoNodeFoundForPredicate, ReferenceTypeNodeIdInvalid, NamespaceNotExisting, NodeIdInvalid
        /// </returns>
        public OpcUaNodeAccessStatus TryGetSingleNode<T>(OpcUaNodeIdBase opcUaTypeNodeId, OpcUaReferenceType referenceType, out T foundNode) where T : class, IOpcUaMappingNode
        {
            if (opcUaTypeNodeId == null)
            {
                throw new ArgumentNullException(nameof(opcUaTypeNodeId));
            }

            if (referenceType == null)
            {
                throw new ArgumentNullException(nameof(referenceType));
            }

            foundNode = null;

            if (!DomainObjectsFactory.TryCreateNodeId(referenceType.ReferenceNodeId, UaNodeSet, out NodeId referenceNodeId))
            {
                return OpcUaNodeAccessStatus.ReferenceTypeNodeIdInvalid;
            }

            // A type node id that cannot be created is reported as NamespaceNotExisting, not
            // NodeIdInvalid.
            if (!DomainObjectsFactory.TryCreateNodeId(opcUaTypeNodeId, UaNodeSet, out NodeId typeNodeId))
            {
                return OpcUaNodeAccessStatus.NamespaceNotExisting;
            }

            // A child matches only when its type definition reference points exactly at
            // typeNodeId. Children whose type is derived from that type are not matched. Children
            // without a type definition are skipped.
            var findAllNodes = Node
                                 .FindReferences(referenceNodeId)
                                 ?.Select(t => UaNodeSet.Lookup(t.RefNodeId))
                                 .Where(t => t?.TypeDefinitionRef?.RefNodeId?.Equals(typeNodeId) == true)
                                 .ToList();
            return CheckAndCreateNode(out foundNode, findAllNodes);
        }

        /// <summary>
        /// Succeeds only when exactly one candidate exists. Zero candidates give
        /// NoNodeFoundForPredicate and two or more give MultipleNodesFound. On every status other
        /// than NodeFound, foundNode is null.
        /// </summary>
        private OpcUaNodeAccessStatus CheckAndCreateNode<T>(out T foundNode, ICollection<UaNode> foundNodes)
            where T : class, IOpcUaMappingNode
        {
            foundNode = null;

            if (!foundNodes.Any())
            {
                return OpcUaNodeAccessStatus.NoNodeFoundForPredicate;
            }

            if (foundNodes.Count > 1)
            {
                return OpcUaNodeAccessStatus.MultipleNodesFound;
            }

            // The shared properties collection is passed on, so the created child resolves its
            // server interface the same way this object does.
            if (!DomainObjectsFactory.TryCreateOpcUaNode(foundNodes.Single(), m_ServerInterfacePropertiesCollection, UaNodeSet, ChangeRecorder, out foundNode))
            {
                // The candidate exists, but the factory could not wrap it as T, so its status is
                // NodeIdInvalid.
                return OpcUaNodeAccessStatus.NodeIdInvalid;
            }

            return OpcUaNodeAccessStatus.NodeFound;
        }

        /// <summary>
        /// Registers the welrator extension.
        /// </summary>
        /// <param name="valueValue">The value of the extension.</param>
        protected override void RegisterSimaticExtension(string valueValue)
        {
            UaNodeSet.RegisterWelratorExtension(Node, valueValue);
        }
    }
}
