/*
 * Serializes a ListDataNode and its direct children as XML through a writer the caller supplies.
 * Write opens a NodeElements wrapper, writes the node as a Node element, then writes each item of
 * Children as a ChildNode element. The node and its children all go through WriteANode, so they
 * carry the same inner elements in the same order. WriteANode does not recurse, so only one level
 * of children is written. Every start element is matched by an end element, so the writer is
 * balanced again when Write returns.
 */
using System.Xml;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Writes single node or a node collection
    /// </summary>
    internal class ListDataNodeWriter
    {
        /// <summary>
        /// Writes one element, named by the caller, with a fixed sequence of inner elements. The
        /// values go in through WriteString, which escapes XML special characters. Booleans appear
        /// as "True" or "False", the output of bool.ToString().
        /// </summary>
        private static void WriteANode(XmlWriter writer, ListDataNode node, string nameOfStartElement)
        {
            writer.WriteStartElement(nameOfStartElement);
            writer.WriteStartElement("NodeId"); writer.WriteString(node.NodeId); writer.WriteEndElement();
            writer.WriteStartElement("NodeType"); writer.WriteString(node.NodeType); writer.WriteEndElement();
            writer.WriteStartElement("Description"); writer.WriteString(node.Description); writer.WriteEndElement();
            writer.WriteStartElement("NodeName"); writer.WriteString(node.NodeName); writer.WriteEndElement();
            writer.WriteStartElement("AccessLevel"); writer.WriteString(node.NodeAccessLevel.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("ParentNodeId"); writer.WriteString(node.ParentNodeId); writer.WriteEndElement();
            // This element holds the literal text "PathInfo", not a value read from the node.
            writer.WriteStartElement("PathInfo"); writer.WriteString("PathInfo"); writer.WriteEndElement();
            // Each type boolean sets its own bit, so several can combine: a node that is both a
            // variable and an array gives 2 | 512 = 514.
            var flag = (node.IsFolder ? 1 : 0) |
                                 (node.IsVariable ? 2 : 0) |
                                 (node.IsObject ? 4 : 0) |
                                 (node.IsProperty ? 8 : 0) |
                                 (node.IsMethod ? 16 : 0) |
                                 (node.IsArgument ? 32 : 0) |
                                 (node.IsInputArgument ? 64 : 0) |
                                 (node.IsOutputArgument ? 128 : 0) |
                                 (node.IsStruct ? 256 : 0) |
                                 (node.IsArray ? 512 : 0);
            writer.WriteStartElement("Flag"); writer.WriteString(flag.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("NumberOfElements"); writer.WriteString(node.NumberOfElements().ToString()); writer.WriteEndElement();
            // Most of these booleans repeat bits already packed into Flag. IsFolder has no element
            // of its own, and HasValidDataType appears only here, not in Flag.
            writer.WriteStartElement("IsVariable"); writer.WriteString(node.IsVariable.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsObject"); writer.WriteString(node.IsObject.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsMethod"); writer.WriteString(node.IsMethod.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsProperty"); writer.WriteString(node.IsProperty.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsInputArgument"); writer.WriteString(node.IsInputArgument.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsOutputArgument"); writer.WriteString(node.IsOutputArgument.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("HasValidDataType"); writer.WriteString(node.HasValidDataType.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsStruct"); writer.WriteString(node.IsStruct.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("IsArray"); writer.WriteString(node.IsArray.ToString()); writer.WriteEndElement();
            // Closes the caller-named element. Each inner element was closed on its own line, so
            // this closing tag pairs with the opening one.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a single node to xml file.
        /// </summary>
        /// <param name="writer">the XML file writer</param>
        /// <param name="node">the node instacne to be written</param>
        public static void Write(XmlWriter writer, ListDataNode node)
        {
            // Wrapper around the node and its children.
            writer.WriteStartElement("NodeElements");
            WriteANode(writer, node, "Node");

            // Children are written as siblings that follow the Node element, not nested inside it.
            foreach (var item in node.Children)
            {
                WriteANode(writer, item, "ChildNode");
            }
            // Closes NodeElements.
            writer.WriteEndElement();
        }
    }
}
