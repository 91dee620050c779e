// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    /// <summary>
    /// Reads the UANodeSet XML format: the namespace table, the aliases and the UAObject, UAVariable,
    /// UAMethod and type nodes with their parents, data types and references. Instances whose parent is not
    /// in the file become roots of the nodeset.
    /// </summary>
    public class UaXmlParser : IUaXmlParser
    {
        private static readonly NodeId s_PropertyType = new NodeId(0, 68u);

        public UaNodeSet UaNodeSet { get; } = new UaNodeSet();

        public UaXmlParser()
        {
        }

        /// <summary>A parser that reads into a nodeset already read (a browse adds the server's nodes to the client's).</summary>
        public UaXmlParser(UaNodeSet uaNodeSet)
        {
            UaNodeSet = uaNodeSet;
        }

        public bool ParseFile(string fileName, string filterId, UaXmlParserOptions.ParseFlags flags, long maxSize, ICancelable cancelable)
        {
            if (!File.Exists(fileName))
            {
                UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.FileContentNotExists, fileName);
                return false;
            }
            if (maxSize > 0 && new FileInfo(fileName).Length > maxSize)
            {
                UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.MaximumImportFileSizeExceed, fileName);
                return false;
            }
            using (Stream stream = File.OpenRead(fileName))
            {
                return ParseStream(stream, filterId, flags);
            }
        }

        public bool ParseStream(Stream stream, string filterId, UaXmlParserOptions.ParseFlags flags)
        {
            // no stream: the nodeset keeps the information model it starts with, and no node of a file
            if (stream == null)
            {
                return true;
            }
            XDocument document;
            try
            {
                document = XDocument.Load(XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }), LoadOptions.SetLineInfo);
            }
            catch (XmlException e)
            {
                UaNodeSet.SetErrorInfo(stream.Length == 0 ? UaNodeSet.ErrorInformation.ErrorType.EmptyFile : UaNodeSet.ErrorInformation.ErrorType.InvalidNodeSet, e.Message);
                UaNodeSet.ErrorInfo.LineNumber = e.LineNumber;
                UaNodeSet.ErrorInfo.LinePosition = e.LinePosition;
                return false;
            }
            XElement root = document.Root;
            if (root == null || root.Name.LocalName != "UANodeSet")
            {
                UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.InvalidNodeSet, root?.Name.LocalName);
                return false;
            }
            XNamespace ns = root.Name.Namespace;
            var namespaceMap = new Dictionary<int, ushort> { { 0, 0 } };
            int local = 1;
            foreach (XElement uri in root.Element(ns + "NamespaceUris")?.Elements(ns + "Uri") ?? Enumerable.Empty<XElement>())
            {
                namespaceMap[local++] = UaNodeSet.GlobalNamespaces.AddNamespace(uri.Value.Trim());
            }
            foreach (XElement alias in root.Element(ns + "Aliases")?.Elements(ns + "Alias") ?? Enumerable.Empty<XElement>())
            {
                UaNodeSet.Aliases[(string)alias.Attribute("Alias")] = alias.Value.Trim();
            }
            var parents = new List<Tuple<UaNode, NodeId>>();
            foreach (XElement element in root.Elements())
            {
                UaNode node = Create(element.Name.LocalName);
                if (node == null)
                {
                    continue;
                }
                node.NodeId = Resolve((string)element.Attribute("NodeId"), namespaceMap);
                if (node.NodeId == null)
                {
                    UaNodeSet.SetErrorInfo(UaNodeSet.ErrorInformation.ErrorType.InvalidNodeId, (string)element.Attribute("NodeId"));
                    return false;
                }
                node.BrowseName = BrowseName((string)element.Attribute("BrowseName"), namespaceMap);
                node.DisplayName = element.Element(ns + "DisplayName")?.Value ?? node.BrowseName?.Name;
                node.Description = element.Element(ns + "Description")?.Value;
                node.DisplayId = UaNodeSet.GlobalNamespaces.DisplayIdOf(node.NodeId);
                node.FilterId = filterId;
                foreach (XElement reference in element.Element(ns + "References")?.Elements(ns + "Reference") ?? Enumerable.Empty<XElement>())
                {
                    var uaReference = new UaReference
                    {
                        ReferenceType = Resolve((string)reference.Attribute("ReferenceType"), namespaceMap),
                        RefNodeId = Resolve(reference.Value.Trim(), namespaceMap),
                        IsForward = (string)reference.Attribute("IsForward") != "false"
                    };
                    node.References.Add(uaReference);
                    if ((string)reference.Attribute("ReferenceType") == "HasTypeDefinition")
                    {
                        node.TypeDefinitionRef = uaReference;
                    }
                }
                if (node is UaInstance instance)
                {
                    instance.UaParentId = Resolve((string)element.Attribute("ParentNodeId"), namespaceMap);
                    instance.DisplayUaParentId = instance.UaParentId?.ToString();
                    instance.UaDataTypeId = Resolve((string)element.Attribute("DataType"), namespaceMap);
                    instance.IsProperty = node.TypeDefinitionRef?.RefNodeId?.Equals(s_PropertyType) == true;
                    if (instance.UaParentId != null)
                    {
                        parents.Add(Tuple.Create(node, instance.UaParentId));
                    }
                }
                if (node is UaVariable variable)
                {
                    variable.AccessLevel = uint.TryParse((string)element.Attribute("AccessLevel"), out uint accessLevel) ? accessLevel : 1u;
                    variable.ValueRank = int.TryParse((string)element.Attribute("ValueRank"), out int valueRank) ? valueRank : -1;
                    variable.IsArray = variable.ValueRank >= 0;
                    string dimensions = (string)element.Attribute("ArrayDimensions");
                    variable.ArrayDimensions = dimensions == null ? new List<uint>() : dimensions.Split(',').Select(d => uint.TryParse(d.Trim(), out uint length) ? length : 0u).ToList();
                    variable.HasArrayDimensions = dimensions != null;
                    variable.MinimumSamplingInterval = double.TryParse((string)element.Attribute("MinimumSamplingInterval"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double interval) ? interval : 0;
                }
                if (node is UaObject uaObject)
                {
                    uaObject.EventNotifier = byte.TryParse((string)element.Attribute("EventNotifier"), out byte notifier) ? notifier : (byte)0;
                    uaObject.IsFolder = node.TypeDefinitionRef?.RefNodeId?.ToString() == "i=61";
                }
                if (node is UaMethod method)
                {
                    method.Executable = (string)element.Attribute("Executable") != "false";
                }
                if (node is UaType type)
                {
                    type.IsAbstract = (string)element.Attribute("IsAbstract") == "true";
                }
                UaNodeSet.AddNode(node);
            }
            foreach (UaInstance instance in UaNodeSet.UaNodes.Values.OfType<UaInstance>().ToList())
            {
                instance.DataType = UaNodeSet.Lookup(instance.UaDataTypeId) as UaDataType ?? StandardType(instance.UaDataTypeId);
                var parent = instance.UaParentId == null ? null : UaNodeSet.Lookup(instance.UaParentId) as UaInstance;
                if (parent != null)
                {
                    parent.Children.Add(instance);
                }
                else
                {
                    UaNodeSet.Roots.Add(instance);
                }
            }
            return true;
        }

        public void ParseStreamsCompleted()
        {
        }

        public void PostParseAddOpcUaDefaultNodeSet()
        {
        }

        /// <summary>The nodeset follows the guidelines when every instance has a browse name.</summary>
        public bool VerifyUaGuidelines() => UaNodeSet.UaNodes.Values.All(n => n.BrowseName != null && !string.IsNullOrEmpty(n.BrowseName.Name));

        private static UaNode Create(string elementName)
        {
            switch (elementName)
            {
                case "UAObject":
                    return new UaObject { IsObject = true };
                case "UAVariable":
                    return new UaVariable { IsVariable = true };
                case "UAMethod":
                    return new UaMethod { IsMethod = true };
                case "UADataType":
                    return new UaDataType();
                case "UAObjectType":
                    return new UaObjectType();
                default:
                    return null;
            }
        }

        private UaDataType StandardType(NodeId id)
        {
            if (id == null)
            {
                return null;
            }
            string name = UaNodeSet.Aliases.FirstOrDefault(a => NodeId.Parse(a.Value)?.Equals(id) == true).Key ?? id.ToString();
            string plcType = null;
            if (id.GlobalNSIndex == 0 && id.Value != null && int.TryParse(id.Value.ToString(), out int builtIn) && builtIn > 0 && builtIn <= s_PlcTypes.Length)
            {
                plcType = s_PlcTypes[builtIn - 1];
            }
            return new UaDataType { NodeId = id, BrowseName = new UaQualifiedName(0, name), DisplayName = name, ParentNodeSet = UaNodeSet, WelratorDisplayStr = plcType };
        }

        /// <summary>The controller's type of the OPC UA built-in types i=1 (Boolean) to i=13 (DateTime), by their number.</summary>
        private static readonly string[] s_PlcTypes = { "Bool", "SInt", "USInt", "Int", "UInt", "DInt", "UDInt", "LInt", "ULInt", "Real", "LReal", "WString", "LDT" };

        private NodeId Resolve(string text, Dictionary<int, ushort> namespaceMap)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (UaNodeSet.Aliases.TryGetValue(text, out string aliased))
            {
                text = aliased;
            }
            NodeId id;
            try
            {
                id = NodeId.Parse(text);
            }
            catch (FormatException)
            {
                return null;
            }
            if (id != null && namespaceMap.TryGetValue(id.GlobalNSIndex, out ushort global))
            {
                id.LocalNSIndex = id.GlobalNSIndex;
                id.GlobalNSIndex = global;
            }
            return id;
        }

        private static UaQualifiedName BrowseName(string text, Dictionary<int, ushort> namespaceMap)
        {
            if (text == null)
            {
                return null;
            }
            int colon = text.IndexOf(':');
            if (colon > 0 && int.TryParse(text.Substring(0, colon), out int index))
            {
                return new UaQualifiedName(namespaceMap.TryGetValue(index, out ushort global) ? global : (ushort)index, text.Substring(colon + 1));
            }
            return new UaQualifiedName(0, text);
        }
    }
}
