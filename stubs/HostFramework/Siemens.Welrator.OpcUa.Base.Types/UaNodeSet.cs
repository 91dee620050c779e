// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Builder;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// An OPC UA nodeset in memory: its nodes by id, the root nodes, the namespace table, the aliases and the
    /// PLC-data extensions registered on the nodes (per filter, i.e. per server interface).
    /// </summary>
    public class UaNodeSet
    {
        private readonly Dictionary<string, UaNode> m_Nodes = new Dictionary<string, UaNode>();

        /// <summary>An error found while reading a nodeset: its kind and where in the file.</summary>
        public class ErrorInformation
        {
            public enum ErrorType
            {
                NoError,
                DuplicateAlias,
                DuplicateNode,
                EmptyFile,
                FileContentNotExists,
                GenericError,
                ImportCanceled,
                InvalidExtension,
                InvalidNamespace,
                InvalidNodeId,
                InvalidNodeSet,
                InvalidQualifiedName,
                MaximumImportFileSizeExceed,
                MultipleExtensions,
                OpcUaSchemaNotSpecified,
                Unknown,
        FileNotFound
    }

            public ErrorType Type { get; set; }

            public string AdditionalInfo { get; set; }

            public int LineNumber { get; set; }

            public int LinePosition { get; set; }

            public string ReaderName { get; set; }
        }

        public Dictionary<string, string> Aliases { get; } = new Dictionary<string, string>();

        public string DisplayLocale { get; set; }

        public UaNamespaces GlobalNamespaces { get; } = new UaNamespaces();

        public List<UaNode> Roots { get; } = new List<UaNode>();

        public IDictionary<string, UaNode> UaNodes => m_Nodes;

        public UaDataTypeMapper DatatypeMapper { get; set; } = new UaDataTypeMapper();

        public string Filter { get; private set; }

        public bool ActiveParse { get; private set; }

        public ErrorInformation ErrorInfo { get; private set; }

        public bool HasErrorInfo => ErrorInfo != null && ErrorInfo.Type != ErrorInformation.ErrorType.NoError;

        /// <summary>The nodes of the user namespaces (not of the OPC UA namespace).</summary>
        public long NumberOfUserDefinedNodes => m_Nodes.Values.Count(n => n.NodeId != null && n.NodeId.GlobalNSIndex != 0);

        /// <summary>The nodes that carry PLC-data (server interface) extensions.</summary>
        public IEnumerable<UaNode> NodesWithSeverInterfaceExtension => m_Nodes.Values.Where(n => (n as ISimaticExtensionInformationSource)?.SimaticExtensionInformation.Count > 0).ToList();

        public IReadOnlyList<IWelratorExtensionInformation> FindSimaticExtensionList(string filterId) => FindWelratorExtensionList(filterId);

        /// <summary>Adds a node (as a root when it has no parent in the nodeset).</summary>
        public void AddNode(UaNode node, bool isRoot = false)
        {
            node.ParentNodeSet = this;
            m_Nodes[node.NodeId?.ToString() ?? node.BrowseName?.Name ?? string.Empty] = node;
            if (isRoot)
            {
                Roots.Add(node);
            }
        }

        public UaNode Lookup(NodeId nodeId) => nodeId != null && m_Nodes.TryGetValue(nodeId.ToString(), out UaNode node) ? node : null;

        public UaNode LookupWithDisplayId(string displayId) => m_Nodes.Values.FirstOrDefault(n => n.DisplayId == displayId || n.NodeId?.ToString() == displayId);

        public bool IsValidDataTypeId(NodeId nodeId) => Lookup(nodeId) is UaDataType || (nodeId != null && nodeId.GlobalNSIndex == 0);

        /// <summary>The name of the data type (or of the standard type it stands for).</summary>
        public string LookupBaseDataTypeStr(NodeId dataTypeId, bool a, bool b, bool c)
        {
            var dataType = Lookup(dataTypeId) as UaType;
            // a built-in type (or a type of the nodeset derived from one) by the name of the controller's type it stands for
            for (UaType current = dataType; current?.SuperNodeId != null && dataType != null; current = Lookup(current.SuperNodeId) as UaType)
            {
                dataTypeId = current.SuperNodeId;
            }
            string builtIn = UaStandardDataTypes.IsStandard(dataTypeId) ? (string)DatatypeMapper?.GetWelratorString((uint)dataTypeId.Value, false) : null;
            return string.IsNullOrEmpty(builtIn) ? dataType?.BrowseName?.Name ?? dataTypeId?.ToString() : builtIn;
        }

        public string GetSimaticTypeStr(object variable, object fieldPath, ref ILocalizedDescription carrier, bool includeArray, bool isArray)
        {
            var dataType = (variable as UaInstance)?.DataType ?? (variable as UaField)?.DataType as UaDataType;
            string name = dataType?.BrowseName?.Name ?? string.Empty;
            return isArray ? "Array of " + name : name;
        }

        public void SetFilter(string filterId) => Filter = filterId;

        public void SetActiveParse(bool active) => ActiveParse = active;

        /// <summary>Makes the parse of the given object the active one; false when the nodeset holds none.</summary>
        public bool SetActiveParse(string coreObjectId)
        {
            Filter = coreObjectId;
            return Roots.Count > 0;
        }

        public string LookupBaseDataTypeStr(UaNode node) => LookupBaseDataTypeStr((node as UaInstance)?.UaDataTypeId ?? node?.NodeId, false, false, false);

        public void SetErrorInfo(ErrorInformation.ErrorType type, string additionalInfo)
        {
            ErrorInfo = new ErrorInformation { Type = type, AdditionalInfo = additionalInfo };
        }

        public void RegisterWelratorExtension(UaNode node, string data) => RegisterWelratorExtension(node, 0, data);

        /// <summary>Registers PLC data (the local data path) of the node under an extension key.</summary>
        public void RegisterWelratorExtension(UaNode node, object key, string data)
        {
            var list = (node as ISimaticExtensionInformationSource)?.SimaticExtensionInformation;
            list?.RemoveAll(e => e.ExtensionId == KeyOf(key));
            list?.Add(new ExtensionInformation { ExtensionId = KeyOf(key), ExtensionData = data, DisplayNodeId = node.NodeId?.ToString() });
        }

        public void UnregisterWelratorExtension(UaNode node, object key, string filterId)
        {
            (node as ISimaticExtensionInformationSource)?.SimaticExtensionInformation.RemoveAll(e => e.ExtensionId == KeyOf(key));
        }

        /// <summary>The extensions of all nodes (of the filter).</summary>
        public IReadOnlyList<IWelratorExtensionInformation> FindWelratorExtensionList(string filterId)
        {
            return m_Nodes.Values.Where(n => filterId == null || n.FilterId == null || n.FilterId == filterId)
                .OfType<ISimaticExtensionInformationSource>().SelectMany(n => n.SimaticExtensionInformation).ToList();
        }

        /// <summary>Puts the extensions back onto the nodes they show.</summary>
        public void ReplaceSimaticExtensionInformation(IEnumerable<IWelratorExtensionInformation> extensions, string filterId)
        {
            foreach (IWelratorExtensionInformation extension in extensions ?? Enumerable.Empty<IWelratorExtensionInformation>())
            {
                var node = LookupWithDisplayId(extension.DisplayNodeId) as ISimaticExtensionInformationSource;
                node?.SimaticExtensionInformation.RemoveAll(e => e.ExtensionId == extension.ExtensionId);
                node?.SimaticExtensionInformation.Add(extension);
            }
        }

        public void ReplaceWelratorExtensionInformation(IEnumerable<IWelratorExtensionInformation> extensions, string filterId) => ReplaceSimaticExtensionInformation(extensions, filterId);

        private static int KeyOf(object key) => key is int number ? number : key is System.Enum e ? System.Convert.ToInt32(e) : key?.GetHashCode() ?? 0;

        /// <summary>The user namespaces the nodeset uses (the filter names a server interface; the stand-in keeps one table).</summary>
        public IEnumerable<UaLocalNamespace> GetFilteredNamespaces(string filter) =>
            GlobalNamespaces.Namespaces.Where(n => n.Index != 0).Select(n => new UaLocalNamespace(n.Uri, n.Index)).ToList();

        /// <summary>The filter (server interface) whose nodes are the active ones.</summary>
        public string ActiveFilterId => Filter;
    }
}
