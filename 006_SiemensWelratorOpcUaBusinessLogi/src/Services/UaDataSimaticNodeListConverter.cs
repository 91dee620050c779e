/*
 * Turns the node tree of an interface list handler into an OPC UA node set and writes it as
 * indented XML to a caller's stream. ConvertToXml first scans every node for numeric ids in the
 * default namespace, so the builder hands out new ids above the highest one already in use. It
 * then adds two root folders and compiles each top-level node recursively, then finalizes and
 * exports. For every node, CompileNode resolves or creates its data type, then either adds the
 * node or turns it into a field of a structure being defined, and re-binds the source node to the
 * resulting id. The Builder and the DataTypes cache are instance state filled during a conversion.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Siemens.Welrator.OpcUa.Base.Builder;
using Siemens.Welrator.OpcUa.Base.Exporter;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Builder.BuilderDefines;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class UaDataSimaticNodeListConverter
    {
        /// <summary>
        /// Set by ConvertToXml; every private helper reads it, so they only work during or after a
        /// conversion.
        /// </summary>
        private IUaNodeSetBuilder Builder { get; set; }

        /// <summary>
        /// Structured data types created by this converter, keyed by the name after
        /// AdjustDataTypeName; FindDataType consults it after the builder's aliases.
        /// </summary>
        private Dictionary<string, UaDataType> DataTypes { get; } = new Dictionary<string, UaDataType>();

        /// <summary>
        /// Reads from the builder of the last conversion; before any conversion Builder is null and
        /// this throws.
        /// </summary>
        public IReadOnlyList<IWelratorExtensionInformation> ExtensionList => Builder.NodeSet.FindSimaticExtensionList(Builder.NodeSet.ActiveFilterId);

        public bool ConvertToXmlNodeSet(IInterfaceListHandler handler, string name, Stream stream, string uiLanguage)
        {
            // CloseOutput is false, so disposing the writer flushes the XML but leaves the
            // caller's stream open.
            var writerSettings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, writerSettings))
            {
                return ConvertToXml(handler, name, writer, uiLanguage);
            }
        }

        /// <summary>
        /// Adds a ServerInterfaces folder under the builder's root with identifier uint.MaxValue,
        /// then a folder named after the server under it; RootFolderId is left pointing at the
        /// server folder.
        /// </summary>
        private void AddRootFolder(IInterfaceListHandler handler, string name, uint folderNumericIdentifier)
        {
            Builder.RootFolderId = Builder.AddFolder(FolderType.ServerInterfaces, "ServerInterfaces", Builder.RootFolderId, uint.MaxValue);
            Builder.RootFolderId = Builder.AddFolder(FolderType.Server, name, Builder.RootFolderId, folderNumericIdentifier);
        }

        private bool ConvertToXml(IInterfaceListHandler handler, string name, XmlWriter writer, string uiLanguage)
        {
            if (handler == null || writer == null)
            {
                return false;
            }

            // Example: if the highest numeric id found is 57, the builder starts allocating at 58;
            // MinId, which is 0 if some id equals 1 and otherwise 1, becomes the server folder's
            // identifier.
            var maxIdLocator = new MaxIdLocator();
            var maxId = maxIdLocator.Run(handler);

            // The node set name falls back to handler.Id when name is null or empty.
            Builder = UaNodeSetBuilderFactory.Create(string.IsNullOrEmpty(name) ? handler.Id : name, handler.CoreObjectId, maxId + 1);

            if (Builder == null)
            {
                return false;
            }

            Builder.NodeSet.DisplayLocale = uiLanguage;

            AddRootFolder(handler, name, maxIdLocator.MinId);

            // Top-level nodes start with no parent and no structure; items of another node type
            // are skipped because CompileNode returns null for them.
            foreach (var item in handler.GetListNodes())
            {
                CompileNode(item as UaDataNode, null, null);      
            }

            Builder.FinalizeNodeSet(handler.CoreObjectId);

            // The exporter gets the finalized node set together with the builder's alias map.
            var exporter = UaNodeSetXmlExporterFactory.Create(Builder.NodeSet, Builder.GenerateAliasMap());
            exporter.Export(writer);

            return true;
        }

        #region Private methods

        private void CompileNodeSet(IEnumerable<UaDataNode> list, NodeId parentId, NodeId nestedStructId)
        {
            foreach (var node in list)
            {
                CompileNode(node, parentId, nestedStructId);
            }
        }

        private NodeId FindDataType(string dtName)
        {
            // Builder aliases win over types created here; the result is null when neither knows
            // the adjusted name.
            dtName = Builder.AdjustDataTypeName(dtName);
            var id = Builder.FindAlias(dtName);
            if (id != null)
            {
                return id;
            }

            return DataTypes.ContainsKey(dtName) ? DataTypes[dtName].NodeId : null;
        }

        /// <summary>
        /// Returns true, if the structure has at least one field
        /// </summary>
        private bool IsStructureDefined(NodeId id)
        {
            // Returns false when the id is unknown, is not a data type, or has no fields yet.
            var dataType = Builder.NodeSet.Lookup(id) as UaDataType;
            return dataType?.Definition?.Fields != null && dataType.Definition.Fields.Count > 0;
        }

        private NodeId CreateStructuredDataType(string dtName, NodeId dtId, NodeId encodingNodeId)
        {
            // Builds minimal data type information so the builder can add the type as a subtype of
            // its structure base type, keeping the caller's id.
            var newDt = new DataTypeStructureInfo(dtName, dtId)
            {
                EncodingNodeId = encodingNodeId     // May be null in the case of a basic data type like REAL etc.
            };
            var structId = Builder.AddNode(newDt, Builder.StructureDataTypeId);
            // The type is cached only when the builder's lookup actually yields a UaDataType.
            if (Builder.NodeSet.Lookup(structId) is UaDataType dataType)
            {
                DataTypes.Add(Builder.AdjustDataTypeName(dtName), dataType);
            }

            return structId;
        }

        /// <summary>
        /// Determines the NodeId of the datatype and creates a new datatype, if necessary
        /// </summary>
        private bool AssignDataType(IUaNodeInformation info, out NodeId newStructId)
        {
            // Returns false only when variable or data type information ends up with a null type
            // id; other kinds of node information pass unchanged with no new structure.
            if (info is IUaVariableInformation variable)
            {
                // Don't modify input and output arguments
                if (variable.IsInputArgument || variable.IsOutputArgument)
                {
                    newStructId = null;
                    return true;
                }
                // Arrays are handled like structures here; the resolved id is written back into
                // the variable's information.
                variable.DataTypeId = AssignDataType(variable.DataTypeId, variable.DataTypeString, variable.ValueRank, variable.IsStructure || variable.IsArray, variable.DataTypeEncodingId, out newStructId);
                return variable.DataTypeId != null;
            }

            if (info is IUaDataTypeInformation dataType)
            {
                dataType.Id = AssignDataType(dataType.Id, dataType.DataTypeString, dataType.ValueRank, dataType.IsStructure, dataType.EncodingNodeId, out newStructId);
                return dataType.Id != null;
            }

            newStructId = null;
            return true;
        }

        private NodeId AssignDataType(NodeId dataTypeId, string dataTypeString, int valueRank, bool isStructure, NodeId dataTypeEncodingNodeId, out NodeId newStructId)
        {
            /*
             * Rules:
             * 1. If a datatype with the given name already exists, its NodeId will be used.
             *    Otherwise a new datatype is created with the given dataTypeId (only for arrays and structures).
             *
             * 2. This results in DataType takes precedence over NodeId. This rule is necessary to support edge cases, e.g. BOOL[6] in the original Simatic Server.
             */
            newStructId = null;
            // The lookup by name comes first, so an existing type with this name replaces the
            // given dataTypeId.
            var dataTypeNodeId = FindDataType(dataTypeString);
            if (dataTypeNodeId == null)
            {
                // Example: a scalar (valueRank 0 or below) with an unknown type name fails, while
                // a one-dimensional array (valueRank 1) gets a new type created with its given id.
                if (valueRank <= 0 && !isStructure)
                {
                    return null;
                }

                dataTypeNodeId = CreateStructuredDataType(dataTypeString, dataTypeId, dataTypeEncodingNodeId);
            }

            // newStructId is reported only for a structure type without fields, so its children
            // become its fields; a type that already has fields does not collect them again.
            if (isStructure && !IsStructureDefined(dataTypeNodeId))
            {
                newStructId = dataTypeNodeId;
            }
            return dataTypeNodeId;
        }

        private void ReInit(UaDataSimaticNode node, NodeId id)
        {
            // Does nothing when there is no node set or no node to bind.
            if (Builder.NodeSet == null || node == null)
            {
                return;
            }

            node.ReInitialize(Builder.NodeSet, id);
        }

        /*
         * Create the node and its child nodes.
         * Structures and structure members (if a nestedStructId is defined):
         * 1. Create the parent node
         * 2. Create the structure node
         * 3. Create the parent node and set its type as defined by the newly created type structure node.
         * 4. Create the child nodes and recursively apply point 3.
         */
        private NodeId CompileNode(UaDataNode node, NodeId parentId, NodeId nestedStructId)
        {
            // Returns null without visiting children when the node is of another type or has no
            // node information.
            if (!(node is UaDataSimaticNode simaticNode) || !(simaticNode.GetUaNodeInformation() is IUaNodeInformation info))
            {
                return null;
            }

            if (!AssignDataType(info, out var newStructId))
            {
                // When no type can be assigned, the node only gets a fresh id string from the
                // builder; it and its children are not added.
                simaticNode.NodeId = CreateNodeId;
                return null;
            }

            NodeId nodeId = null;
            var addNode = true;
            if (nestedStructId != null)
            {
                // Inside a structure being defined, data type information becomes a field of that
                // structure instead of a node of its own.
                if (info is IUaDataTypeInformation datatype)
                {
                    addNode = false;
                    Builder.AddFieldToDataType(datatype, nestedStructId);
                    ReInit(simaticNode, datatype.Id);
                }
            }

            if (addNode)
            {
                // Added under parentId; a variable inside a structure is also registered as a
                // field, carrying its value rank.
                nodeId = Builder.AddNode(info, parentId);
                ReInit(simaticNode, nodeId);
                if (info is IUaVariableInformation variable && nestedStructId != null)
                {
                    Builder.AddFieldToDataType(nodeId, nestedStructId, variable.ValueRank);
                }
            }

            if (simaticNode.HasChildren)
            {
                // Children go under nodeId, which is null when this node became a field, and
                // become fields only when this node's structure still needs them.
                CompileNodeSet(simaticNode.Children, nodeId, newStructId);
            }

            return nodeId;
        }

        /// <summary>
        /// Each read asks the builder for a new node id.
        /// </summary>
        private string CreateNodeId => Builder?.NewNodeId()?.ToString();

        /// <summary>
        /// Fixed description of a structure type: DataType class, value rank -1, empty type string
        /// and IsStructure true; Descriptions stays null.
        /// </summary>
        private class DataTypeStructureInfo : IUaDataTypeInformation
        {
            public UaNodeClass NodeClass { get; } = UaNodeClass.DataType;
            public int ValueRank { get; } = -1;
            public string DataTypeString { get; } = string.Empty;

            public DataTypeStructureInfo(string name, NodeId id)
            {
                BrowseName = name;
                DisplayNames = new List<LocalizedText> { new LocalizedText(null, name) };
                Id = id;
                IsStructure = true;
            }

            public NodeId Id { get; set; }
            public string BrowseName { get; private set; }
            public List<LocalizedText> DisplayNames { get; private set; }
            public List<LocalizedText> Descriptions { get; }
            public UaNode.WriteMaskT WriteMask { get; }
            public bool IsAbstract { get; }
            public bool IsStructure { get; }
            public NodeId EncodingNodeId { get; set; }
        }

        private class MaxIdLocator
        {
            /// <summary>
            /// Starts at 1, so a tree with no numeric ids lets the builder begin at 2.
            /// </summary>
            private uint MaxId { get; set; } = 1;

            public uint MinId { get; private set; } = 1;

            /// <summary>
            /// Updates max and min identifiers using the new id
            /// </summary>
            /// <param name="id">Id</param>
            private void CheckAndUpdateMaxId(NodeId id)
            {
                if (id == null)
                {
                    return;
                }

                // Only numeric ids in the default global namespace count; string or other
                // identifier kinds and other namespaces are ignored.
                if ((id.IdType != NodeId.IdentifierType.Numeric) || (id.GlobalNSIndex != BuilderDefines.DefaultGlobalNsIndex))
                {
                    return;
                }

                if ((uint)id.Value == 1)
                {
                    MinId = 0;
                }

                if ((uint)id.Value > MaxId)
                {
                    MaxId = (uint)id.Value;
                }
            }

            private void FindMaxId(UaDataSimaticNode node)
            {
                var info = node?.GetUaNodeInformation();
                if (info == null)
                {
                    return;
                }

                CheckAndUpdateMaxId(info.Id);

                switch (info)
                {
                    case IUaVariableInformation variable:
                        CheckAndUpdateMaxId(variable.DataTypeId);
                        CheckAndUpdateMaxId(variable.DataTypeEncodingId);
                        break;

                    case IUaDataTypeInformation dataType:
                        CheckAndUpdateMaxId(dataType.Id);
                        CheckAndUpdateMaxId(dataType.EncodingNodeId);
                        break;
                }

                // Children of another node type arrive as null and are stopped by the null check
                // at the top.
                foreach (var child in node.Children)
                {
                    FindMaxId(child as UaDataSimaticNode);
                }
            }

            /// <summary>
            /// Returns the maximum; MinId is read from the instance after this call.
            /// </summary>
            public uint Run(IInterfaceListHandler handler)
            {
                foreach (var node in handler.GetListNodes())
                {
                    FindMaxId(node as UaDataSimaticNode);
                }

                return MaxId;
            }
        }

        #endregion
    }
}
