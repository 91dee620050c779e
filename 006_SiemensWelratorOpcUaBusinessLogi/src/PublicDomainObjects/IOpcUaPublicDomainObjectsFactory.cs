/*
 * Converts between the internal UA model and public domain objects. Internal UaNode, UaType,
 * NodeId, QualifiedName and UaDataType values are resolved against a UaNodeSet. They become
 * mapping nodes, types, node ids, fully qualified names and structured data types. The Try methods
 * return false instead of a result when no match is created.
 */
using Siemens.Welrator.OpcUa.Base.Types;
using OpcUa.Itf.Interfaces;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    interface IOpcUaPublicDomainObjectsFactory
    {
        bool TryCreateOpcUaNode<T>(UaNode node, OpcUaServerInterfacePropertiesCollection opcUaServerInterfacePropertiesCollection, UaNodeSet nodeSet, IChangeRecorder changeRecorder, out T foundNode) where T : class, IOpcUaMappingNode;

        bool TryCreateOpcUaNodeType<T>(UaType node, UaNodeSet nodeSet, out T foundNode) where T : class, IOpcUaType;

        OpcUaNodeIdBase CreateOpcUaNodeId(NodeId nodeId, UaNodeSet nodeSet);

        bool TryCreateNodeId(OpcUaNodeIdBase opcUaNodeIdBase, UaNodeSet nodeSet, out NodeId nodeId);

        OpcUaFullQualifiedName CreateFullQualifiedName(QualifiedName nodeBrowseName, UaNodeSet uaNodeSet);

        OpcUaStructuredDataType CreateStructuredDataType(UaDataType argumentDataType, UaNodeSet uaNodeSet);

        /// <summary>
        /// This overload resolves namespaces from OpcUaNodeNamespaceIndices rather than a node set,
        /// and has no failure flag.
        /// </summary>
        NodeId CreateNodeId(OpcUaNodeIdBase nodeId, OpcUaNodeNamespaceIndices nodeNamespaceIndices);
    }
}
