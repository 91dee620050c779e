/*
 * Converts objects from the UaNode library model into public domain objects (mapping nodes, types,
 * node identifiers, qualified names and structured data types), and converts public node
 * identifiers back into library NodeIds. The private constructor fills three dispatch
 * dictionaries, keyed by runtime class or by identifier kind, which route each input to its
 * creation method. Every created node or type receives this factory, so it can convert its own
 * related nodes through the same instance. Namespace indices are turned into namespace URIs
 * through the node set's global namespace table. Get is the public way to obtain a factory, and
 * each call builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.InternalConversions;
using OpcUa.Itf.Interfaces.PublicDomainObjects;
using OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PublicDomainObjects
{
    /// <inheritdoc />
    internal class OpcUaPublicDomainObjectsFactory : IOpcUaPublicDomainObjectsFactory
    {
        /// <summary>
        ///     All methods for creating UaNodes from UaNodes dll objects
        /// </summary>
        private readonly Dictionary<Type,
                Func<UaNode, OpcUaServerInterfacePropertiesCollection, UaNodeSet, IChangeRecorder, IOpcUaMappingNode>>
            m_ObjectsFactoryMethods;

        /// <summary>
        ///     All methods for creating UaTypes from UaTypes dll objects
        /// </summary>
        private readonly Dictionary<Type, Func<UaType, UaNodeSet,
            IOpcUaType>> m_TypesFactoryMethods;

        /// <summary>
        ///     All methods for creating NodeIds from NodeIds dll objects
        /// </summary>
        private readonly Dictionary<NodeId.IdentifierType, Func<NodeId, UaNodeSet, OpcUaNodeIdBase>>
            m_NodeIdFactoryMethods;

        /// <summary>
        ///     Constructor
        /// </summary>
        private OpcUaPublicDomainObjectsFactory()
        {
            // Lookups use node.GetType(), so a key must match the exact runtime class; a subclass
            // of UaObject, UaMethod or UaVariable finds no entry, and TryCreateOpcUaNode then
            // returns false.
            m_ObjectsFactoryMethods =
                new Dictionary<Type,
                    Func<UaNode, OpcUaServerInterfacePropertiesCollection, UaNodeSet, IChangeRecorder,
                        IOpcUaMappingNode>>
                {
                    [typeof(UaMethod)] = CreateUaMethod,
                    [typeof(UaObject)] = CreateUaObject,
                    [typeof(UaVariable)] = CreateUaVariable
                };

            // Type factories are keyed the same way, by exact class. Data types map to the
            // dedicated OpcUaDataType, and the other three kinds map to the generic OpcUaType with
            // a kind tag.
            m_TypesFactoryMethods = new Dictionary<Type, Func<UaType, UaNodeSet, IOpcUaType>>
            {
                [typeof(UaReferenceType)] = CreateUaReferenceType,
                [typeof(UaObjectType)] = CreateUaObjecteType,
                [typeof(UaDataType)] = CreateUaDataType,
                [typeof(UaVariableType)] = CreateUaVariableType
            };

            // There is one converter per identifier kind; each casts id.Value to the CLR type of
            // that kind and resolves the namespace URI from GlobalNSIndex. An IdType without an
            // entry here makes CreateOpcUaNodeId throw KeyNotFoundException from the dictionary
            // indexer.
            m_NodeIdFactoryMethods = new Dictionary<NodeId.IdentifierType, Func<NodeId, UaNodeSet, OpcUaNodeIdBase>>
            {
                [NodeId.IdentifierType.Numeric] = (id, ns) =>
                {
                    // The cast assumes that a numeric identifier carries its value as a uint.
                    return OpcUaNumericNodeId.From((uint) id.Value, GetNamespace(id.GlobalNSIndex, ns));
                },
                [NodeId.IdentifierType.String] = (id, ns) =>
                {
                    return OpcUaStringNodeId.From((string) id.Value, GetNamespace(id.GlobalNSIndex, ns));
                },
                [NodeId.IdentifierType.Opaque] = (id, ns) =>
                {
                    return OpcUaOpaqueNodeId.From((byte[])id.Value, GetNamespace(id.GlobalNSIndex, ns));
                },
                [NodeId.IdentifierType.Guid] = (id, ns) =>
                {
                    return OpcUaGuidNodeId.From((Guid) id.Value, GetNamespace(id.GlobalNSIndex, ns));
                }
            };
        }

        /// <summary>
        ///     Create UaMethod
        /// </summary>
        private IOpcUaMappingNode CreateUaMethod(UaNode node,
            OpcUaServerInterfacePropertiesCollection serverInterfacePropertiesCollection, UaNodeSet nodeSet,
            IChangeRecorder changeRecorder)
        {
            // The properties collection is not passed on here; of the three node factories, only
            // CreateUaObject hands it to the created node.
            return new OpcUaMethod((UaMethod) node, nodeSet, changeRecorder, this);
        }

        /// <summary>
        ///     Create UaObject
        /// </summary>
        private IOpcUaMappingNode CreateUaObject(UaNode node,
            OpcUaServerInterfacePropertiesCollection serverInterfacePropertiesCollection, UaNodeSet nodeSet,
            IChangeRecorder changeRecorder)
        {
            // Unlike the method and variable constructors, OpcUaObject takes the properties
            // collection before the factory and the change recorder last.
            return new OpcUaObject((UaObject) node, nodeSet, serverInterfacePropertiesCollection, this, changeRecorder);
        }

        /// <summary>
        ///     Create UaVariable
        /// </summary>
        private IOpcUaMappingNode CreateUaVariable(UaNode node,
            OpcUaServerInterfacePropertiesCollection serverInterfacePropertiesCollection, UaNodeSet nodeSet,
            IChangeRecorder changeRecorder)
        {
            var opcUaVariable =
                new OpcUaVariable((UaVariable) node, nodeSet, changeRecorder, this);
            return opcUaVariable;
        }

        /// <summary>
        ///     Create Reference Type
        /// </summary>
        private IOpcUaType CreateUaReferenceType(UaType node, UaNodeSet nodeSet)
        {
            // The kind tag passed here is what the created type reports through its Type property.
            return new OpcUaType<UaReferenceType>((UaReferenceType) node, nodeSet, this, OpcUaTypes.ReferenceType);
        }

        /// <summary>
        ///     Create UaObjectType
        /// </summary>
        private IOpcUaType CreateUaObjecteType(UaType node, UaNodeSet nodeSet)
        {
            // The object-type counterpart of the reference-type case, tagged ObjectType.
            return new OpcUaType<UaObjectType>((UaObjectType) node, nodeSet, this, OpcUaTypes.ObjectType);
        }

        /// <summary>
        ///     Create UaDataType
        /// </summary>
        private IOpcUaType CreateUaDataType(UaType node, UaNodeSet nodeSet)
        {
            // OpcUaDataType takes no kind tag, unlike the generic OpcUaType cases around it.
            return new OpcUaDataType((UaDataType) node, nodeSet, this);
        }

        /// <summary>
        ///     Create UaVariableType
        /// </summary>
        private IOpcUaType CreateUaVariableType(UaType node, UaNodeSet nodeSet)
        {
            return new OpcUaType<UaVariableType>((UaVariableType) node, nodeSet, this, OpcUaTypes.VariableType);
        }

        /// <summary>
        ///     Try to create a specific OpcUaNode for a given UaNode
        /// </summary>
        public bool TryCreateOpcUaNode<T>(UaNode node,
            OpcUaServerInterfacePropertiesCollection opcUaServerInterfacePropertiesCollection, UaNodeSet nodeSet,
            IChangeRecorder changeRecorder, out T foundNode) where T : class, IOpcUaMappingNode
        {
            // Node, properties collection and node set must be non-null; changeRecorder is not
            // checked and is passed through as given.
            if (node == null)
                throw new ArgumentNullException(nameof(node));
            if (opcUaServerInterfacePropertiesCollection == null)
                throw new ArgumentNullException(nameof(opcUaServerInterfacePropertiesCollection));
            if (nodeSet == null)
                throw new ArgumentNullException(nameof(nodeSet));

            foundNode = default(T);
            Func<UaNode, OpcUaServerInterfacePropertiesCollection, UaNodeSet, IChangeRecorder, IOpcUaMappingNode> method;
            // The "as T" cast makes the result null whenever the created node is not a T. For
            // example, asking for T = OpcUaVariable with a UaObject still builds an OpcUaObject,
            // but the call returns false.
            if (m_ObjectsFactoryMethods.TryGetValue(node.GetType(), out method))
                foundNode = method(node, opcUaServerInterfacePropertiesCollection, nodeSet, changeRecorder) as T;
            return foundNode != null;
        }

        /// <summary>
        ///     Try to create a specific OpcUaNode for a given UaNode
        /// </summary>
        public bool TryCreateOpcUaNodeType<T>(UaType node, UaNodeSet nodeSet,
            out T foundNode) where T : class, IOpcUaType
        {
            if (node == null)
                throw new ArgumentNullException(nameof(node));
            if (nodeSet == null)
                throw new ArgumentNullException(nameof(nodeSet));

            foundNode = default(T);
            Func<UaType, UaNodeSet, IOpcUaType> method;
            // Same dispatch as for nodes: an unregistered type class, or a created type that is
            // not a T, both end in false with foundNode null.
            if (m_TypesFactoryMethods.TryGetValue(node.GetType(), out method))
                foundNode = method(node, nodeSet) as T;
            return foundNode != null;
        }

        /// <summary>
        ///     Creates the Opc UA node identifier.
        /// </summary>
        /// <param name="nodeId">The node identifier.</param>
        /// <param name="nodeSet">A NodeSet for GUID's</param>
        public OpcUaNodeIdBase CreateOpcUaNodeId(NodeId nodeId, UaNodeSet nodeSet)
        {
            // The dictionary indexer is used rather than TryGetValue, so an unregistered
            // identifier kind surfaces as an exception instead of a false result.
            if (nodeId == null)
                throw new ArgumentNullException(nameof(nodeId));
            if (nodeSet == null)
                throw new ArgumentNullException(nameof(nodeSet));

            // guess the namespace with the global namespace identifier
            return m_NodeIdFactoryMethods[nodeId.IdType](nodeId, nodeSet);
        }

        /// <summary>
        ///     Create a fully qualified name from a qualified name (browse name)
        /// </summary>
        public OpcUaFullQualifiedName CreateFullQualifiedName(QualifiedName nodeBrowseName, UaNodeSet uaNodeSet)
        {
            if (uaNodeSet == null)
                throw new ArgumentNullException(nameof(uaNodeSet));

            // The node set is checked first, so a null node set throws even when the browse name
            // is null. A null browse name yields the placeholder pair ("Unknown", "NoName")
            // instead of an exception.
            if (nodeBrowseName == null)
                return OpcUaFullQualifiedName.From("Unknown", "NoName");


            // The browse name's namespace index is turned into its URI. For example, index 2
            // becomes the name of global namespace 2 in this node set, or "UnknownNamespace" if
            // that entry has no name.
            return OpcUaFullQualifiedName.From(
                GetNamespace(nodeBrowseName.NamespaceIndex, uaNodeSet), nodeBrowseName.Name);
        }

        /// <summary>
        ///     Try to find a specific structured DataType from a plc dll UaNode
        ///     Other structure datatypes will be created recursivley through plc structure datatypes.
        /// </summary>
        /// <param name="uaNodeSet">NodeSet</param>
        public OpcUaStructuredDataType CreateStructuredDataType(UaDataType argumentDataType,
            UaNodeSet uaNodeSet)
        {
            if (argumentDataType == null)
                throw new ArgumentNullException(nameof(argumentDataType));
            // Only structured data types are accepted here; simple types are rejected with
            // ArgumentOutOfRangeException.
            if (!argumentDataType.IsStructure)
                throw new ArgumentOutOfRangeException(nameof(argumentDataType), "is no structure");

            var structTypeElements = new List<OpcUaTypeElement>();
            // Fields without a DataTypeId are skipped. A missing Definition leaves fields null, so
            // the result is a structure with an empty element array.
            var fields = argumentDataType.Definition?.Fields.Where(t => t.DataTypeId != null);

            if (fields != null)
            {
                foreach (var plcField in fields)
                {
                    // The field's type identifier is converted before branching, but only the
                    // simple and simple-array branches use it.
                    var typeId = CreateOpcUaNodeId(plcField.DataTypeId, uaNodeSet);

                    // A field whose DataType is a structure is converted recursively into a nested
                    // OpcUaStructuredDataType. A null DataType falls through to the simple-type
                    // branches.
                    if (plcField.DataType?.IsStructure ?? false)
                    {
                        var subStructType = CreateStructuredDataType(plcField.DataType, uaNodeSet);
                        // The IsArray flag chooses between the array and scalar element factories
                        // for nested structures, mirroring the simple-type branches below.
                        if (plcField.IsArray)
                            structTypeElements.Add(OpcUaTypeElement.FromStructuredArrayTypeElement(
                                subStructType, plcField.Name));
                        else
                            structTypeElements.Add(OpcUaTypeElement.FromStructuredTypeElement(
                                subStructType, plcField.Name));
                    }
                    else if (plcField.IsArray)
                    {
                        structTypeElements.Add(OpcUaTypeElement.FromArraySimpleType(typeId, plcField.Name));
                    }
                    else
                    {
                        structTypeElements.Add(OpcUaTypeElement.FromSimpleType(typeId, plcField.Name));
                    }
                }
            }

            // The structure's own identifier is converted only after all its elements, and
            // elements keep the order of the definition's fields.
            return OpcUaStructuredDataType.From(CreateOpcUaNodeId(argumentDataType.NodeId, uaNodeSet),
                argumentDataType.IsAbstract, structTypeElements.ToArray());
        }

        /// <summary>
        ///     Creates the node identifier. Converts public domain NodeId to private dll NodeId
        /// </summary>
        /// <param name="nodeId">The node identifier.</param>
        public NodeId CreateNodeId(OpcUaNodeIdBase nodeId, OpcUaNodeNamespaceIndices nodeNamespaceIndices)
        {
            if (nodeId == null)
                throw new ArgumentNullException(nameof(nodeId));
            if (nodeNamespaceIndices == null)
                throw new ArgumentNullException(nameof(nodeNamespaceIndices));

            // Both namespace indices come from the caller rather than from a lookup, unlike
            // TryCreateNodeId, which derives the global index from the namespace URI.
            return new NodeId(DataTypeConverter.Convert(nodeId.NodeType),
                nodeNamespaceIndices.GlobalNamespaceIndex, nodeNamespaceIndices.LocalNamespaceIndex, nodeId.NodeId);
        }

        /// <summary>
        ///     Try to create the node identifier for the unified architecture
        /// </summary>
        /// <param name="opcUaNodeIdBase">The node identifier.(input)</param>
        /// <param name="nodeSet">NodeSet with namespace vector (must not null!)</param>
        /// <param name="nodeId">The unified architecture NodeId(output)</param>
        /// <returns>true -> success</returns>
        public bool TryCreateNodeId(OpcUaNodeIdBase opcUaNodeIdBase, UaNodeSet nodeSet, out NodeId nodeId)
        {
            if (opcUaNodeIdBase == null)
                throw new ArgumentNullException(nameof(opcUaNodeIdBase));
            if (nodeSet == null)
                throw new ArgumentNullException(nameof(nodeSet));
            nodeId = null;
            // The URI is looked up in the node set's global namespace table; -1 means it was not
            // found.
            var index = nodeSet.GlobalNamespaces.FindGlobalNamespaceIndex(opcUaNodeIdBase.NamespaceUri);
            if (index != -1)
            {
                // use namespace to  find global and local namespace index
                nodeId = new NodeId(DataTypeConverter.Convert(opcUaNodeIdBase.NodeType), index, -1, opcUaNodeIdBase.NodeId);
            }
            // For example, a URI found at global index 3 yields a NodeId with global index 3 and
            // local index -1; a URI not found yields false with nodeId null.
            return nodeId != null;
        }

       

        /// <summary>
        ///     Gets this instance.
        /// </summary>
        public static IOpcUaPublicDomainObjectsFactory Get()
        {
            // call the private ctor, initialize all method dictionaries
            return new OpcUaPublicDomainObjectsFactory();
        }

        /// <summary>
        ///     Gets the namespace.
        /// </summary>
        /// <param name="nameSpaceIndex">Index of the name space.</param>
        private string GetNamespace(int nameSpaceIndex, UaNodeSet nodeSet)
        {
            // The fallback only replaces a null Name on the namespace entry returned for the
            // index.
            return nodeSet.GlobalNamespaces.FindGlobalNamespace(nameSpaceIndex).Name ?? "UnknownNamespace";
        }
    }
}
