// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    /// <summary>
    /// Builds a nodeset in memory for one server interface: its namespace (the custom prefix and the interface's
    /// name), folders, objects, variables, methods and structured data types with their fields, and the PLC-data
    /// extensions of the nodes. New numeric node ids count up from the first id given.
    /// </summary>
    public class UaNodeSetBuilder : IUaNodeSetBuilder
    {
        private static readonly NodeId s_ObjectsFolder = new NodeId(0, 85u);
        private static readonly NodeId s_FolderType = new NodeId(0, 61u);
        private static readonly NodeId s_BaseObjectType = new NodeId(0, 58u);
        private static readonly NodeId s_BaseDataVariableType = new NodeId(0, 63u);
        private static readonly NodeId s_HasTypeDefinition = new NodeId(0, 40u);
        private static readonly NodeId s_Organizes = new NodeId(0, 35u);
        private static readonly NodeId s_HasComponent = new NodeId(0, 47u);
        private static readonly NodeId s_HasSubtype = new NodeId(0, 45u);

        private readonly ushort m_NamespaceIndex;
        private readonly string m_FilterId;
        private uint m_NextId;

        public UaNodeSetBuilder(string name, string filterId, uint firstId)
        {
            m_FilterId = filterId;
            m_NextId = Math.Max(firstId, 1u);
            NodeSet = new UaNodeSet();
            NodeSet.SetFilter(filterId);
            m_NamespaceIndex = NodeSet.GlobalNamespaces.AddNamespace(BuilderDefines.UriCustomNamespacePrefix + name);
        }

        public dynamic NodeSet { get; set; }

        /// <summary>The folder new nodes without a parent go to; at first the Objects folder of the server.</summary>
        public dynamic RootFolderId { get; set; } = s_ObjectsFolder;

        public dynamic StructureDataTypeId { get; set; } = new NodeId(0, 22u);

        private UaNodeSet Nodes => (UaNodeSet)NodeSet;

        /// <summary>The next free numeric id in the interface's namespace.</summary>
        public dynamic NewNodeId(params object[] args)
        {
            NodeId id;
            do
            {
                id = new NodeId(m_NamespaceIndex, m_NextId++);
            }
            while (Nodes.Lookup(id) != null);
            return id;
        }

        /// <summary>A folder (folder type, name, parent id, numeric id; uint.MaxValue: a new id); gives its id.</summary>
        public dynamic AddFolder(params object[] args)
        {
            string name = Convert.ToString(args[1]);
            NodeId parentId = args.Length > 2 ? args[2] as NodeId : null;
            uint number = args.Length > 3 ? Convert.ToUInt32(args[3]) : uint.MaxValue;
            NodeId id = number == uint.MaxValue || Nodes.Lookup(new NodeId(m_NamespaceIndex, number)) != null ? (NodeId)NewNodeId() : new NodeId(m_NamespaceIndex, number);
            var folder = new UaObject { IsObject = true, IsFolder = true, NodeId = id, BrowseName = new UaQualifiedName(m_NamespaceIndex, name), DisplayName = name };
            folder.TypeDefinitionRef = new UaReference { ReferenceType = s_HasTypeDefinition, RefNodeId = s_FolderType };
            Add(folder, parentId ?? (NodeId)RootFolderId);
            return id;
        }

        /// <summary>A node of the information given (variable, object, method, data type) under the parent; gives its id.</summary>
        public dynamic AddNode(params object[] args)
        {
            object info = args[0];
            NodeId parentId = args.Length > 1 ? args[1] as NodeId : null;
            NodeId given = Get<NodeId>(info, "Id");
            NodeId id = given == null || Nodes.Lookup(InNamespace(given)) != null ? (NodeId)NewNodeId() : InNamespace(given);
            string browseName = Get<string>(info, "BrowseName") ?? id.ToString();
            UaNode node;
            switch (info)
            {
                case IUaVariableInformation variable:
                    var uaVariable = new UaVariable
                    {
                        IsVariable = true,
                        UaDataTypeId = variable.DataTypeId,
                        ValueRank = variable.ValueRank,
                        IsArray = variable.IsArray || variable.ValueRank >= 0,
                        IsStructure = variable.IsStructure,
                        AccessLevel = Get<uint?>(info, "AccessLevel") ?? 1u,
                        ArrayDimensions = Get<List<uint>>(info, "ArrayDimensions") ?? new List<uint>(),
                    };
                    uaVariable.HasArrayDimensions = uaVariable.ArrayDimensions.Count > 0;
                    uaVariable.DataType = Nodes.Lookup(variable.DataTypeId) as UaDataType ?? StandardType(variable.DataTypeId);
                    uaVariable.TypeDefinitionRef = new UaReference { ReferenceType = s_HasTypeDefinition, RefNodeId = s_BaseDataVariableType };
                    node = uaVariable;
                    break;
                case IUaMethodInformation _:
                    node = new UaMethod { IsMethod = true, Executable = Get<bool?>(info, "Executable") ?? true };
                    break;
                case IUaDataTypeInformation dataType:
                    node = new UaDataType { IsAbstract = Get<bool?>(info, "IsAbstract") ?? false, Definition = dataType.IsStructure ? new UaDataTypeDefinition { Name = browseName } : null, SuperNodeId = parentId };
                    dataType.Id = id;
                    break;
                default:
                    bool isFolder = Get<bool?>(info, "IsFolder") ?? false;
                    node = new UaObject { IsObject = true, IsFolder = isFolder };
                    node.TypeDefinitionRef = new UaReference { ReferenceType = s_HasTypeDefinition, RefNodeId = isFolder ? s_FolderType : s_BaseObjectType };
                    break;
            }
            node.NodeId = id;
            node.BrowseName = new UaQualifiedName(m_NamespaceIndex, browseName);
            node.DisplayName = Get<List<LocalizedText>>(info, "DisplayNames")?.FirstOrDefault()?.Text ?? browseName;
            node.Description = Get<List<LocalizedText>>(info, "Descriptions")?.FirstOrDefault()?.Text;
            if (node is UaDataType)
            {
                node.FilterId = m_FilterId;
                Nodes.AddNode(node);
                node.References.Add(new UaReference { ReferenceType = s_HasSubtype, RefNodeId = parentId ?? (NodeId)StructureDataTypeId, IsForward = false });
            }
            else
            {
                Add((UaInstance)node, parentId ?? (NodeId)RootFolderId);
            }
            foreach (KeyValuePair<int, string> extension in Get<List<KeyValuePair<int, string>>>(info, "Extensions") ?? new List<KeyValuePair<int, string>>())
            {
                Nodes.RegisterWelratorExtension(node, extension.Key, extension.Value);
            }
            return id;
        }

        /// <summary>A field of a structured data type: (data type information, structure id) or (variable id, structure id, value rank).</summary>
        public dynamic AddFieldToDataType(params object[] args)
        {
            var structure = Nodes.Lookup(args[1] as NodeId) as UaDataType;
            if (structure == null)
            {
                return null;
            }
            structure.Definition = structure.Definition ?? new UaDataTypeDefinition { Name = structure.BrowseName?.Name };
            UaField field;
            if (args[0] is NodeId variableId)
            {
                var variable = Nodes.Lookup(variableId) as UaVariable;
                if (variable == null)
                {
                    return null;
                }
                int valueRank = args.Length > 2 ? Convert.ToInt32(args[2]) : -1;
                field = new UaField { Name = variable.BrowseName?.Name, DataTypeId = variable.UaDataTypeId, DataType = variable.DataType, ValueRank = valueRank, IsArray = valueRank >= 0, Description = variable.Description, ParentNodeSet = Nodes };
            }
            else
            {
                var dataType = (IUaDataTypeInformation)args[0];
                field = new UaField { Name = Get<string>(args[0], "BrowseName"), DataTypeId = dataType.Id, ValueRank = dataType.ValueRank, IsArray = dataType.ValueRank >= 0, ParentNodeSet = Nodes };
                field.DataType = Nodes.Lookup(dataType.Id) as UaDataType ?? StandardType(dataType.Id);
            }
            structure.Definition.Fields.Add(field);
            return field;
        }

        /// <summary>The name a data type is known by: without the quotes of a user type and the blanks around it.</summary>
        public dynamic AdjustDataTypeName(params object[] args) => (args.FirstOrDefault() as string)?.Trim().Trim('"');

        /// <summary>The id of a built-in type of the name (OPC UA or controller type), or of an alias of the nodeset; null for another name.</summary>
        public dynamic FindAlias(params object[] args)
        {
            string name = args.FirstOrDefault() as string;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return UaStandardDataTypes.Find(name) ?? (Nodes.Aliases.TryGetValue(name, out string aliased) ? NodeId.Parse(aliased) : null);
        }

        /// <summary>The nodeset is complete: the nodes are the interface's, and the aliases of the built-in types used are set.</summary>
        public dynamic FinalizeNodeSet(params object[] args)
        {
            Nodes.SetFilter(args.FirstOrDefault() as string ?? m_FilterId);
            foreach (KeyValuePair<NodeId, string> alias in GenerateAliasMap())
            {
                Nodes.Aliases[alias.Value] = alias.Key.ToString();
            }
            return null;
        }

        /// <summary>The aliases of the built-in types the nodes use: id to name.</summary>
        public dynamic GenerateAliasMap(params object[] args)
        {
            var map = new Dictionary<NodeId, string>();
            foreach (NodeId id in Nodes.UaNodes.Values.OfType<UaInstance>().Select(n => n.UaDataTypeId).Where(UaStandardDataTypes.IsStandard))
            {
                map[id] = UaStandardDataTypes.NameOf(id);
            }
            return map;
        }

        /// <summary>Adds an instance under its parent: organized by a folder, a component of another node (a root when the parent is not in the nodeset).</summary>
        private void Add(UaInstance node, NodeId parentId)
        {
            var parent = Nodes.Lookup(parentId) as UaInstance;
            NodeId referenceType = parent == null || (parent as UaObject)?.IsFolder == true ? s_Organizes : s_HasComponent;
            node.FilterId = m_FilterId;
            node.DisplayId = Nodes.GlobalNamespaces.DisplayIdOf(node.NodeId);
            node.UaParentId = parentId;
            node.References.Add(new UaReference { ReferenceType = referenceType, RefNodeId = parentId, IsForward = false });
            if (node.TypeDefinitionRef != null)
            {
                node.References.Add(node.TypeDefinitionRef);
            }
            Nodes.AddNode(node, parent == null);
            parent?.Children.Add(node);
        }

        private NodeId InNamespace(NodeId id) => id.GlobalNSIndex == m_NamespaceIndex ? id : new NodeId(m_NamespaceIndex, id.Value);

        private UaDataType StandardType(NodeId id)
        {
            string name = UaStandardDataTypes.NameOf(id);
            return name == null ? null : new UaDataType { NodeId = id, BrowseName = new UaQualifiedName(0, name), DisplayName = name, ParentNodeSet = Nodes };
        }

        /// <summary>A property of the node information by its name (the information types are the caller's).</summary>
        private static T Get<T>(object info, string name)
        {
            object value = info?.GetType().GetProperty(name)?.GetValue(info);
            return value is T typed ? typed : default(T);
        }
    }
}
