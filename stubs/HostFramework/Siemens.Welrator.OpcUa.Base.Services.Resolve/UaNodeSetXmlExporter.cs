// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Services.Resolve
{
    /// <summary>
    /// Writes a nodeset in the UANodeSet XML format: the user namespaces, the aliases, then each node (UAObject,
    /// UAVariable, UAMethod, UADataType, UAObjectType) with its parent, data type, access and references.
    /// </summary>
    public class UaNodeSetXmlExporter
    {
        private const string Namespace = "http://opcfoundation.org/UA/2011/03/UANodeSet.xsd";

        private readonly UaNodeSet m_NodeSet;
        private readonly IDictionary<NodeId, string> m_Aliases;

        public UaNodeSetXmlExporter(UaNodeSet nodeSet, IDictionary<NodeId, string> aliases)
        {
            m_NodeSet = nodeSet;
            m_Aliases = aliases ?? new Dictionary<NodeId, string>();
        }

        public dynamic Export(params object[] args)
        {
            var writer = (XmlWriter)args[0];
            writer.WriteStartDocument();
            writer.WriteStartElement("UANodeSet", Namespace);
            writer.WriteStartElement("NamespaceUris", Namespace);
            foreach (UaNamespaces.UaNamespaceUsage ns in m_NodeSet.GlobalNamespaces.Namespaces.Where(n => n.Index != 0))
            {
                writer.WriteElementString("Uri", Namespace, ns.Uri);
            }
            writer.WriteEndElement();
            if (m_Aliases.Count > 0)
            {
                writer.WriteStartElement("Aliases", Namespace);
                foreach (KeyValuePair<NodeId, string> alias in m_Aliases)
                {
                    writer.WriteStartElement("Alias", Namespace);
                    writer.WriteAttributeString("Alias", alias.Value);
                    writer.WriteString(alias.Key.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            foreach (UaNode node in m_NodeSet.UaNodes.Values)
            {
                WriteNode(writer, node);
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            return true;
        }

        private void WriteNode(XmlWriter writer, UaNode node)
        {
            string element = node is UaVariable ? "UAVariable" : node is UaMethod ? "UAMethod" : node is UaDataType ? "UADataType" : node is UaObjectType ? "UAObjectType" : node is UaObject ? "UAObject" : null;
            if (element == null || node.NodeId == null)
            {
                return;
            }
            writer.WriteStartElement(element, Namespace);
            writer.WriteAttributeString("NodeId", node.NodeId.ToString());
            writer.WriteAttributeString("BrowseName", (node.BrowseName != null && node.BrowseName.NamespaceIndex != 0 ? node.BrowseName.NamespaceIndex.ToString(CultureInfo.InvariantCulture) + ":" : string.Empty) + node.BrowseName?.Name);
            if (node is UaInstance instance && instance.UaParentId != null)
            {
                writer.WriteAttributeString("ParentNodeId", instance.UaParentId.ToString());
            }
            if (node is UaInstance typed && typed.UaDataTypeId != null)
            {
                writer.WriteAttributeString("DataType", m_Aliases.TryGetValue(typed.UaDataTypeId, out string alias) ? alias : typed.UaDataTypeId.ToString());
            }
            if (node is UaVariable variable)
            {
                if (variable.ValueRank != -1)
                {
                    writer.WriteAttributeString("ValueRank", variable.ValueRank.ToString(CultureInfo.InvariantCulture));
                }
                if (variable.ArrayDimensions.Count > 0)
                {
                    writer.WriteAttributeString("ArrayDimensions", string.Join(",", variable.ArrayDimensions));
                }
                writer.WriteAttributeString("AccessLevel", variable.AccessLevel.ToString(CultureInfo.InvariantCulture));
            }
            if (node is UaObject uaObject && uaObject.EventNotifier != 0)
            {
                writer.WriteAttributeString("EventNotifier", uaObject.EventNotifier.ToString(CultureInfo.InvariantCulture));
            }
            if (node is UaMethod method && !method.Executable)
            {
                writer.WriteAttributeString("Executable", "false");
            }
            if (node is UaType type && type.IsAbstract)
            {
                writer.WriteAttributeString("IsAbstract", "true");
            }
            writer.WriteElementString("DisplayName", Namespace, node.DisplayName ?? node.BrowseName?.Name ?? string.Empty);
            if (!string.IsNullOrEmpty(node.Description))
            {
                writer.WriteElementString("Description", Namespace, node.Description);
            }
            writer.WriteStartElement("References", Namespace);
            foreach (UaReference reference in node.References.Where(r => r.ReferenceType != null && r.RefNodeId != null))
            {
                writer.WriteStartElement("Reference", Namespace);
                writer.WriteAttributeString("ReferenceType", ReferenceTypeName(reference.ReferenceType));
                if (!reference.IsForward)
                {
                    writer.WriteAttributeString("IsForward", "false");
                }
                writer.WriteString(reference.RefNodeId.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            if (node is UaDataType dataType && dataType.Definition != null)
            {
                writer.WriteStartElement("Definition", Namespace);
                writer.WriteAttributeString("Name", dataType.Definition.Name ?? dataType.BrowseName?.Name ?? string.Empty);
                foreach (UaField field in dataType.Definition.Fields)
                {
                    writer.WriteStartElement("Field", Namespace);
                    writer.WriteAttributeString("Name", (string)field.Name ?? string.Empty);
                    if (field.DataTypeId != null)
                    {
                        writer.WriteAttributeString("DataType", m_Aliases.TryGetValue(field.DataTypeId, out string alias) ? alias : field.DataTypeId.ToString());
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>The standard reference types by their names (as the reader resolves them); others by their ids.</summary>
        private static string ReferenceTypeName(NodeId id)
        {
            switch (id.GlobalNSIndex == 0 ? id.ToString() : null)
            {
                case "i=35":
                    return "Organizes";
                case "i=40":
                    return "HasTypeDefinition";
                case "i=45":
                    return "HasSubtype";
                case "i=46":
                    return "HasProperty";
                case "i=47":
                    return "HasComponent";
                default:
                    return id.ToString();
            }
        }
    }
}
