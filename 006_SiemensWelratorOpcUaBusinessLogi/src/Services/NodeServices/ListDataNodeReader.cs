/*
 * Builds one ListDataNode from XML. Read moves the caller's XmlReader forward to the first element
 * named Node and hands it to ReadListDataNode, which fills properties from that element's direct
 * children until the reader leaves the element's depth. Both methods advance the same reader, so
 * it ends at or just past that Node rather than at its start. When no Node element is found, a new
 * ListDataNode with default properties comes back.
 */
using System;
using System.Xml;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Has only static members and keeps no state between calls; all position is held by the reader
    /// passed in.
    /// </summary>
    internal class ListDataNodeReader
    {
        /// <summary>
        /// Reads until the end of the Node element. Only the direct child elements of that Node
        /// are read; elements of nested child nodes are ignored.
        /// </summary>
        private static ListDataNode ReadListDataNode(XmlReader reader)
        {
            // Properties whose child elements are absent keep their default values.
            var listDataNode = new ListDataNode();
            // Child elements sit at nodeDepth + 1. For example, with Node at depth 1, NodeId at
            // depth 2 is read, while an element at depth 3 inside a nested Node is skipped.
            int nodeDepth = reader.Depth;

            // Stops once Read lands at depth nodeDepth or less, which is the Node's closing tag,
            // or when input ends.
            while(reader.Read() && reader.Depth > nodeDepth)
            {
                if((reader.NodeType == XmlNodeType.Element) && (reader.Depth == nodeDepth + 1))
                {
                    // ReadElementString returns the element's text and moves the reader past its
                    // end tag, so each later name test sees the new position.
                    if(reader.Name == "NodeId")
                        listDataNode.NodeId = reader.ReadElementString("NodeId");

                    if(reader.Name == "NodeType")
                        listDataNode.NodeType = reader.ReadElementString("NodeType");

                    if(reader.Name == "Description")
                        listDataNode.Description = reader.ReadElementString("Description");

                    if(reader.Name == "NodeName")
                        listDataNode.NodeName = reader.ReadElementString("NodeName");

                    // An access level name that AccessLevelT does not define makes Enum.Parse
                    // throw, which ends the whole read.
                    if(reader.Name == "AccessLevel")
                    {
                        // The writer stores the access level by its enum name(s), so it is parsed
                        // back the same way, read and write bits alike.
                        listDataNode.NodeAccessLevel = (AccessLevelT)Enum.Parse(typeof(AccessLevelT), reader.ReadElementString("AccessLevel"));
                    }

                    if(reader.Name == "ParentNodeId")
                        listDataNode.ParentNodeId = reader.ReadElementString("ParentNodeId");

                    if(reader.Name == "PathInfo")
                        reader.ReadElementString("PathInfo");

                    if(reader.Name == "Flag")
                        Convert.ToInt64(reader.ReadElementString("Flag"));

                    if(reader.Name == "NumberOfElements")
                        Convert.ToInt64(reader.ReadElementString("NumberOfElements"));

                    if(reader.Name == "IsVariable")
                        listDataNode.IsVariable = Convert.ToBoolean(reader.ReadElementString("IsVariable"));

                    if(reader.Name == "IsObject")
                        listDataNode.IsObject = Convert.ToBoolean(reader.ReadElementString("IsObject"));

                    if(reader.Name == "IsMethod")
                        listDataNode.IsMethod = Convert.ToBoolean(reader.ReadElementString("IsMethod"));

                    if(reader.Name == "IsProperty")
                        listDataNode.IsProperty = Convert.ToBoolean(reader.ReadElementString("IsProperty"));

                    if(reader.Name == "IsInputArgument")
                        listDataNode.IsInputArgument = Convert.ToBoolean(reader.ReadElementString("IsInputArgument"));

                    if(reader.Name == "IsOutputArgument")
                        listDataNode.IsOutputArgument = Convert.ToBoolean(reader.ReadElementString("IsOutputArgument"));

                    if(reader.Name == "HasValidDataType")
                        listDataNode.HasValidDataType = Convert.ToBoolean(reader.ReadElementString("HasValidDataType"));

                    if(reader.Name == "IsStruct")
                        listDataNode.IsStruct = Convert.ToBoolean(reader.ReadElementString("IsStruct"));

                    if(reader.Name == "IsArray")
                        listDataNode.IsArray = Convert.ToBoolean(reader.ReadElementString("IsArray"));
                }
            }
            return listDataNode;
        }

        public static ListDataNode Read(XmlReader reader)
        {
            var listDataNode = new ListDataNode();

            while(reader.Read())
            {
                // Takes the first Node element reached at any depth, with the reader still on its
                // start tag as ReadListDataNode needs.
                if(((reader.NodeType == XmlNodeType.Element) && (reader.Name == "Node")))
                    return ReadListDataNode(reader);
            }
            return listDataNode;
        }
    }
}
