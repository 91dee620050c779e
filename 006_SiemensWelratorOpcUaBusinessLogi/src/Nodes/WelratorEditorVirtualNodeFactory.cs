/*
 * Builds ListDataNode trees for the user interface by copying names, flags and data from Welrator
 * element nodes into plain DTOs. ConvertToListDataNode fills one node and then calls CopyChildren.
 * CopyChildren recurses back into ConvertToListDataNode for the children of argument nodes and for
 * the argument sections of methods. All members are static and keep no state between calls. A
 * method's argument sections are gathered from its grandchildren. A section that matches an
 * existing one by name and by input or output flag is merged into it instead of being added a
 * second time.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    internal static class WelratorEditorVirtualNodeFactory
    {
        #region Methods

        /// <summary>
        /// Convert the business logic opc ua element node to list data nodes. User interface DTO's are used to display
        /// nodes in the UI. The nodes look like standard navigation tree nodes. It is not directly linked to opc ua or
        /// to any other data type.
        /// </summary>
        internal static ListDataNode ConvertToListDataNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent)
        {
            // Null nodes, tag tables and sub folders produce null; in the recursive copies below,
            // that null is what gets passed to AddNode for such a child.
            if (node == null)
            {
                return null;
            }

            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            // The display name comes from GetNodeName, so a method shows its parent's name and a
            // section shows the localized label.
            string nodename = GetNodeName(node);
            string parentId = node.ParentId;

            // Null type, name and parent id strings become empty strings, while Description is
            // copied as it is and LocalData comes from QuotedNamePath. An in/out argument sets
            // both IsInputArgument and IsOutputArgument to true, and the matching helpers below
            // compare exactly these two flags.
            ListDataNode newNode = new ListDataNode
                                       {
                                           NodeId = node.NodeId,
                                           NodeType = node.WelratorNodeTypeStr ?? string.Empty,
                                           Description = node.Description,
                                           NodeName = nodename ?? string.Empty,
                                           BrowseName = nodename ?? string.Empty,
                                           NodeAccessLevel = node.NodeAccessLevel,
                                           Parent = parent,
                                           ParentNodeId = parentId ?? string.Empty,
                                           IsFolder = node.IsFolder,
                                           IsVariable = node.IsVariable,
                                           IsObject = node.IsObject,
                                           IsProperty = node.IsProperty,
                                           IsMethod = node.IsMethod,
                                           IsArgument = node.IsArgument,
                                           IsInputArgument = node.IsInputArgument || node.IsInOutArgument,
                                           IsStruct = node.IsStruct,
                                           IsArray = node.IsArray,
                                           IsOutputArgument = node.IsOutputArgument || node.IsInOutArgument,
                                           HasValidDataType = node.HasValidDataType,
                                           ValueRank = node.ValueRank,
                                           LocalData = node.QuotedNamePath,
                                           DataBlockDataType = node.DataBlockDataType,
                                           CorrespondingConfigurationObjectId = node.CorrespondingConfigurationObjectId,
                                           IsTag = node.IsTag,
                                           IsTagTable = node.IsTagTable,
                                           IsTagConstant = node.IsTagConstant,
                                           ConfigurationObject = node.GetService<Siemens.Welrator.OpcUa.BusinessLogic.Services.IConfigurationObject>(),
                                       };

            // CopyChildren fails only for null arguments, which cannot occur here because node was
            // checked and newNode was just created.
            if (CopyChildren(node, newNode) == false)
            {
                return null;
            }

            return newNode;
        }

        /// <summary>
        /// Example: a method whose parent is an IElementNode with trimmed name Motor is shown as
        /// Motor. A section node always gets the resource label, even when it is also a method,
        /// because those checks run last and return directly.
        /// </summary>
        private static string GetNodeName(UaDataWelratorElementNode node)
        {
            string nodeName = node.TrimNodeName();

            IElementNode parent = node.Parent as IElementNode;

            if (parent != null && node.IsMethod)
            {
                nodeName = parent.TrimmedNodeName;
            }

            if (node.IsInputArgumentSection)
            {
                return Siemens.Welrator.OpcUa.Resources.BusinessLogic.WelratorInterface_InputArguments;
            }
            if (node.IsOutputArgumentSection)
            {
                return Siemens.Welrator.OpcUa.Resources.BusinessLogic.WelratorInterface_OutputArguments;
            }

            return nodeName;
        }


        /// <summary>
        /// No visibility filter is applied here: every child is converted with this node as its
        /// parent and added in source order.
        /// </summary>
        private static void CopyInputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                ListDataNode childNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);

                toListDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// Like CopyInputArguments, it converts every child without a visibility filter.
        /// </summary>
        private static void CopyOutputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                ListDataNode childNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);

                toListDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// True for input or output argument sections; CopyArgumentSections skips every other
        /// grandchild.
        /// </summary>
        private static bool IsValidSection(UaDataWelratorElementNode node)
        {
            return node.IsInputArgumentSection || node.IsOutputArgumentSection;
        }

        private static bool CheckIfNodeIsInTheList(ListDataNode toListDataNode, ListDataNode newNode)
        {
            // Returns true at the first existing child with the same node name whose input flag or
            // output flag equals the new node's.
            foreach (ListDataNode data in toListDataNode.Children)
            {
                if (data.IsInputArgument == newNode.IsInputArgument && data.NodeName == newNode.NodeName)
                {
                    return true;
                }
                else if (data.IsOutputArgument == newNode.IsOutputArgument && data.NodeName == newNode.NodeName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the same two tests in the same order as CheckIfNodeIsInTheList, so whenever that
        /// method returns true, this one returns the first matching child and not null.
        /// </summary>
        private static ListDataNode FindNodeInList(ListDataNode toListDataNode, ListDataNode newNode)
        {
            foreach (ListDataNode data in toListDataNode.Children)
            {
                if (data.IsInputArgument == newNode.IsInputArgument && data.NodeName == newNode.NodeName)
                {
                    return data;
                }
                if (data.IsOutputArgument == newNode.IsOutputArgument && data.NodeName == newNode.NodeName)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Sections are looked for one level down, among the children of each child, and are
        /// converted with the method node as their parent, which skips the level in between.
        /// Example: two children that each hold an input section with the same label yield one
        /// section node; the first section is added, and the converted children of the second are
        /// appended to it.
        /// </summary>
        private static void CopyArgumentSections(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode uadata in fromOpcUaWelratorElementNode.Children)
            {
                foreach (UaDataWelratorElementNode child in uadata.Children)
                {
                    if (!IsValidSection(child))
                    {
                        continue;
                    }

                    ListDataNode childNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);

                    if (CheckIfNodeIsInTheList(toListDataNode, childNode) == false)
                    {
                        toListDataNode.AddNode(childNode);
                    }
                    else
                    {
                        var node = FindNodeInList(toListDataNode, childNode);

                        foreach (ListDataNode node1 in childNode.Children)
                        {
                            node.AddNode(node1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Labels stored as dictionary values below, to tell input sections from output sections.
        /// </summary>
        private const string s_InputArgumentSection = "InputArgumentSection";
        private const string s_OutputArgumentSection = "OutputArgumentSection";
        /// <summary>
        /// Collects the variables of every section found among the grandchildren in two passes:
        /// first each section gets a label, then its children are indexed by section kind.
        /// </summary>
        private static void CollectInputOuputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            List<UaDataWelratorElementNode> children = fromOpcUaWelratorElementNode.Children;
            Dictionary<UaDataWelratorElementNode, string> sectionsDictionary = new Dictionary<UaDataWelratorElementNode, string>();

            foreach (UaDataWelratorElementNode dataNodeInAnInterface in children)
            {
                foreach (UaDataWelratorElementNode dataNodeInAnInterfaceSectionChild in dataNodeInAnInterface.Children)
                {
                    // The default label is input, so any grandchild that is not an output section,
                    // including one that is not a section at all, is treated as an input section.
                    string sectionTrim = s_InputArgumentSection;

                    if (dataNodeInAnInterfaceSectionChild.IsOutputArgumentSection)
                    {
                        sectionTrim = s_OutputArgumentSection;
                    }

                    // Dictionary.Add throws ArgumentException if the same grandchild object is
                    // reached twice.
                    sectionsDictionary.Add(dataNodeInAnInterfaceSectionChild, sectionTrim);
                }
            }

            Dictionary<string, UaDataWelratorElementNode> inputDictionary = new Dictionary<string, UaDataWelratorElementNode>();
            Dictionary<string, UaDataWelratorElementNode> outputDictionary = new Dictionary<string, UaDataWelratorElementNode>();

            foreach (var section in sectionsDictionary)
            {
                if (section.Value == s_InputArgumentSection)
                {
                    foreach (UaDataWelratorElementNode variableSectionChild in section.Key.Children)
                    {
                        // Keys are the LocalData text, so when two variables share that text only
                        // the first one found is kept; a null LocalData throws at ToString.
                        if (!inputDictionary.ContainsKey(variableSectionChild.LocalData.ToString()))
                        {
                            inputDictionary.Add(variableSectionChild.LocalData.ToString(), variableSectionChild);
                        }
                    }
                }

                // Evaluated independently of the input test, but a section carries only one label,
                // so at most one of the two loops runs for it.
                if (section.Value == s_OutputArgumentSection)
                {
                    foreach (UaDataWelratorElementNode variableSectionChild in section.Key.Children)
                    {
                        if (!outputDictionary.ContainsKey(variableSectionChild.LocalData.ToString()))
                        {
                            outputDictionary.Add(variableSectionChild.LocalData.ToString(), variableSectionChild);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A method keeps only its argument sections, merged as CopyArgumentSections describes.
        /// </summary>
        private static void CopyMethod(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            CopyArgumentSections(fromOpcUaWelratorElementNode, toListDataNode);
        }
        /// <summary>
        /// Copy all children from UaDataWelratorElementNode to ListDataNode
        /// </summary>
        private static bool CopyChildren(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            // This is the only false result; every kind of node returns true, including nodes that
            // get no children.
            if ((fromOpcUaWelratorElementNode == null) || (toListDataNode == null))
            {
                return false;
            }

            // In/out arguments copy their children once.
            if (fromOpcUaWelratorElementNode.IsInOutArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
            // Checked after in/out, so a node flagged both ways is copied through the branch above
            // and not a second time here.
            if (fromOpcUaWelratorElementNode.IsInputArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsOutputArgument)
            {
                CopyOutputArguments(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
            // Methods are checked after the argument kinds, so an argument that is also a method
            // copies its direct children instead of its sections.
            if (fromOpcUaWelratorElementNode.IsMethod)
            {
                CopyMethod(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }

            // Folders, objects, structs, arrays and every other kind not matched above end up as
            // leaves in the list tree.
            return true;
        }
        #endregion Methods
    }
}
