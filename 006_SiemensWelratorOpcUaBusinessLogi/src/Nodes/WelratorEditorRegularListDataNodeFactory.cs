/*
 * Converts a UaDataWelratorElementNode tree into a ListDataNode tree. ConvertToListDataNode copies
 * the node's attributes and kind flags into a new list node, then calls CopyChildren, which picks
 * one branch by the node's kind and feeds each chosen child back into ConvertToListDataNode, so
 * the recursion follows the element tree down to its leaves. Tag tables and subfolders yield no
 * list node of their own, and argument sections get a localized name instead of their trimmed one.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    internal static class WelratorEditorRegularListDataNodeFactory
    {
        internal static ListDataNode ConvertToListDataNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent)
        {
            if (node == null)
            {
                return null;
            }
            // Tag tables and subfolders are rejected before anything is built, so null here means
            // an excluded node kind.
            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }
            var nodeName = GetNodeName(node);
            var parentNodeId = node.ParentId;
            // In/out arguments set both IsInputArgument and IsOutputArgument, and LocalData
            // receives the quoted name path.
            var result = new ListDataNode
            {
                // Attributes
                NodeId = node.NodeId,
                NodeType = node.WelratorNodeTypeStr ?? string.Empty,
                Description = node.Description,
                NodeName = nodeName ?? string.Empty,
                BrowseName = nodeName ?? string.Empty,
                NodeAccessLevel = node.NodeAccessLevel,
                ParentNodeId = parentNodeId ?? string.Empty,

                // Properties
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
                ConfigurationObject = node.GetService<IConfigurationObject>()
            };

            // CopyChildren returns false only for a null argument, and both are non-null here, so
            // the built node is returned.
            if (!CopyChildren(node, result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Same mapping as ConvertToListDataNode, with the element's Parent also copied into the
        /// list node.
        /// </summary>
        private static ListDataNode CreateParent(UaDataWelratorElementNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            var nodeName = GetNodeName(node);
            var parentNodeId = node.ParentId;

            var result = new ListDataNode
            {
                // Attributes
                NodeId = node.NodeId,
                NodeType = node.WelratorNodeTypeStr ?? string.Empty,
                Description = node.Description,
                NodeName = nodeName ?? string.Empty,
                BrowseName = nodeName ?? string.Empty,
                NodeAccessLevel = node.NodeAccessLevel,
                Parent = node.Parent,
                ParentNodeId = parentNodeId ?? string.Empty,

                // Properties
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
                ConfigurationObject = node.GetService<IConfigurationObject>()
            };

            if (!CopyChildren(node, result))
            {
                return null;
            }

            return result;
        }

        private static string GetNodeName(UaDataWelratorElementNode node)
        {
            // The trimmed name is taken first but replaced by a localized label for input or
            // output argument sections.
            string nodeName = node.TrimNodeName();
            if (node.IsInputArgumentSection)
            {
                return Resources.BusinessLogic.WelratorInterface_InputArguments;
            }
            if (node.IsOutputArgumentSection)
            {
                return Resources.BusinessLogic.WelratorInterface_OutputArguments;
            }
            return nodeName;
        }

        private static void CopyInputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            // Every child is converted, whatever its kind, with this node passed as the parent.
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                ListDataNode childListDataNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                toListDataNode.AddNode(childListDataNode);
            }
        }

        private static void CopyOutputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                ListDataNode childListDataNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                toListDataNode.AddNode(childListDataNode);
            }
        }

        /// <summary>
        /// Only input and output argument sections pass; other children of a method are left out.
        /// </summary>
        private static bool IsValidSection(UaDataWelratorElementNode node)
        {
            return node.IsInputArgumentSection || node.IsOutputArgumentSection;
        }

        private static void CopyArgumentSections(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                if (!IsValidSection(child))
                {
                    continue;
                }
                ListDataNode inputArgumentSectionListDataNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                toListDataNode.AddNode(inputArgumentSectionListDataNode);
            }
        }

        private static void CopyMethod(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            CopyArgumentSections(fromOpcUaWelratorElementNode, toListDataNode);
        }

        /// <summary>
        /// Mirrors the first four branches of CopyChildren; any other non-null node copies nothing
        /// and still returns true.
        /// </summary>
        private static bool CopyChildrenFromVirtualFolder(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            if (fromOpcUaWelratorElementNode == null || toListDataNode == null)
            {
                return false;
            }
            if (fromOpcUaWelratorElementNode.IsInOutArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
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
            if (fromOpcUaWelratorElementNode.IsMethod)
            {
                CopyMethod(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
            return true;
        }

        /// <summary>
        /// Branches are tried in order and the first matching kind wins: in/out, input, output,
        /// method, subfolder, tag table, then object, folder, struct or array; a node matching none
        /// is a leaf. Because method is tested before object, a node that is both copies only its
        /// argument sections.
        /// </summary>
        private static bool CopyChildren(UaDataWelratorElementNode fromOpcUaWelratorElementNode, ListDataNode toListDataNode)
        {
            if (fromOpcUaWelratorElementNode == null || toListDataNode == null)
            {
                return false;
            }
            // An in/out argument copies its children once.
            if (fromOpcUaWelratorElementNode.IsInOutArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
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
            if (fromOpcUaWelratorElementNode.IsMethod)
            {
                CopyMethod(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsSubFolder)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    ListDataNode value = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                    toListDataNode.AddNode(value);
                }
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsTagTable)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    ListDataNode childListDataNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                    // Only tag children are added; other children are converted first and then
                    // skipped.
                    if (!child.IsTag)
                    {
                        continue;
                    }
                    toListDataNode.AddNode(childListDataNode);
                }
                return true;
            }
            // Object, folder, struct and array nodes copy all children unfiltered.
            if (fromOpcUaWelratorElementNode.IsObject || fromOpcUaWelratorElementNode.IsFolder || 
                fromOpcUaWelratorElementNode.IsStruct || fromOpcUaWelratorElementNode.IsArray)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    ListDataNode childListDataNode = ConvertToListDataNode(child, fromOpcUaWelratorElementNode);
                    toListDataNode.AddNode(childListDataNode);
                }
            }
            // True for every non-null pair, including nodes whose kind matched no branch.
            return true;
        }
    }
}
