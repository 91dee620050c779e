/*
 * Turns a tree of Welrator element nodes into UaDataSimaticNode server nodes by alternating
 * between ConvertToUaDataServerNode and CopyChildren. The public ConvertToUaDataServerNode stores
 * the service factory and configuration object id in fields. The private overload, which the Copy
 * helpers call for each child, reads those fields back, so the public call must come first on an
 * instance. CopyChildren picks one branch by the source node's kind, and that branch decides which
 * children are converted and attached, so the resulting tree depends on the order of its checks. A
 * tag table or sub folder always converts to null rather than to a node.
 */
using System;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Converts Business Logic OPC UA Welrator Element nodes to Server Node
    /// </summary>
    internal class WelratorEditorRegularUaDataNodeFactory
    {
        #region Methods

        /// <summary>
        /// Convert the business logic opc ua element node to ua data nodes.
        /// </summary>
        internal UaDataServerNode ConvertToUaDataServerNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory)
        {
            if (node == null)
            {
                return null;
            }

            // Tag tables and sub folders get no node of their own here, so a child of either kind
            // converts to null.
            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            // The private recursive overload reads these fields instead of taking them as
            // arguments; setting them before CopyChildren gives every descendant the same factory
            // and configuration object id.
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;

            var newNode = new UaDataSimaticNode(node, serviceFactory, configurationObjectId, parent);

            // CopyChildren returns false only for a null argument; node was checked above and
            // newNode comes from a constructor, so this branch covers only that case.
            if (CopyChildren(node, newNode) == false)
            {
                return null;
            }

            return newNode;
        }

        /// <summary>
        /// Recursive counterpart of the public overload with the same null, tag table and sub
        /// folder rules. It takes the service factory and configuration object id from the fields,
        /// so it must not run before a public call has set them.
        /// </summary>
        private UaDataServerNode ConvertToUaDataServerNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent)
        {
            if (node == null)
            {
                return null;
            }

            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            var newNode = new UaDataSimaticNode(node, m_ServiceFactory, m_ConfigurationObjectId, parent);

            if (CopyChildren(node, newNode) == false)
            {

                return null;
            }

            return newNode;
        }

        /// <summary>
        /// Passes the text of LocalData through DoubleQuoteAPathname; a null LocalData throws
        /// NullReferenceException at ToString.
        /// </summary>
        private string GetLocalData(UaDataWelratorElementNode node)
        {

            return StringExtension.DoubleQuoteAPathname(node.LocalData.ToString());
        }

        /// <summary>
        /// Section nodes get the localized input or output arguments label in place of their
        /// trimmed name. The input check runs first, so a node reporting both kinds gets the input
        /// label.
        /// </summary>
        private static string GetNodeName(UaDataWelratorElementNode node)
        {
            string nodeName = node.TrimNodeName();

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
        /// Each child that IsDbVisible reports as visible is converted with this node as its parent
        /// and added in source order; a hidden child is dropped together with its subtree.
        /// </summary>
        private void CopyInOutArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                if (child.IsDbVisible())
                {
                    UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                    toUaWelratorDataNode.AddNode(childNode);
                }
            }
        }

        /// <summary>
        /// Same visibility filter and conversion as CopyInOutArguments, applied to an input
        /// argument's children.
        /// </summary>
        private void CopyInputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                if (child.IsDbVisible())
                {
                    UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                    toUaWelratorDataNode.AddNode(childNode);
                }
            }
        }

        /// <summary>
        /// Same visibility filter and conversion as CopyInOutArguments, applied to an output
        /// argument's children.
        /// </summary>
        private void CopyOutputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                if (child.IsDbVisible())
                {
                    UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                    toUaWelratorDataNode.AddNode(childNode);
                }
            }
        }

        /// <summary>
        /// Only visible children that are input or output argument sections are converted; any
        /// other child of the method is left out, visible or not.
        /// </summary>
        private void CopyArgumentSections(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                if (!child.IsDbVisible() || !IsValidSection(child))
                {
                    continue;
                }

                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                toUaWelratorDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// A method that is not also an object keeps only its visible argument sections.
        /// </summary>
        private void CopyMethod(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            CopyArgumentSections(fromOpcUaWelratorElementNode, toUaWelratorDataNode);
        }

        /// <summary>
        /// Copy all children from UaDataWelratorElementNode to UaDataWelratorNode
        /// </summary>
        private bool CopyChildren(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toUaWelratorDataNode)
        {
            // This is the only false result; every branch below returns true even when nothing is
            // copied.
            if ((fromOpcUaWelratorElementNode == null) || (toUaWelratorDataNode  == null))
            {
                return false;
            }

            // The branches are tested in order and the first match wins. Example: a node that is
            // both a method and an input argument takes the input branch and copies all of its
            // visible children, not only its sections.
            if (fromOpcUaWelratorElementNode.IsInOutArgument)
            {
                CopyInOutArguments(fromOpcUaWelratorElementNode, toUaWelratorDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsInputArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toUaWelratorDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsOutputArgument)
            {
                CopyOutputArguments(fromOpcUaWelratorElementNode, toUaWelratorDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsMethod)
            {
                // A method that is also an object copies every visible child, not only its
                // argument sections.
                if (fromOpcUaWelratorElementNode.IsObject)
                {
                    foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                    {
                        if (child.IsDbVisible())
                        {
                            UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                            toUaWelratorDataNode.AddNode(childNode);
                        }
                    }
                    return true;
                }

                CopyMethod(fromOpcUaWelratorElementNode, toUaWelratorDataNode);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsSubFolder)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    if (child.IsDbVisible())
                    {
                        UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                        toUaWelratorDataNode.AddNode(childNode);
                    }
                }
                return true;
            }
            // In a tag table each visible child is converted first, but only tags are attached;
            // any other converted child is dropped.
            if (fromOpcUaWelratorElementNode.IsTagTable)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    if (child.IsDbVisible())
                    {
                        UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);
                        if (child.IsTag)
                        {
                            toUaWelratorDataNode.AddNode(childNode);
                        }
                    }
                }
                return true;
            }
            // Objects, folders, structs and arrays copy every visible child.
            if (fromOpcUaWelratorElementNode.IsObject || fromOpcUaWelratorElementNode.IsFolder ||
                fromOpcUaWelratorElementNode.IsStruct || fromOpcUaWelratorElementNode.IsArray)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    if (child.IsDbVisible())
                    {
                        UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);

                        toUaWelratorDataNode.AddNode(childNode);
                    }
                }
                return true;
            }
            // Core objects copy every child without the IsDbVisible filter.
            if (fromOpcUaWelratorElementNode.IsCoreObject)
            {
                foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
                {
                    UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode);
                    toUaWelratorDataNode.AddNode(childNode);
                }
                return true;
            }

            // A node of any other kind ends up with no children and still counts as a success.
            return true;
        }

        private static bool IsValidSection(UaDataWelratorElementNode node)
        {
            return node.IsInputArgumentSection || node.IsOutputArgumentSection;
        }
        #endregion Methods

        /// <summary>
        /// Written by the public ConvertToUaDataServerNode and read by the private recursive
        /// overload, so they hold the values from the latest public call.
        /// </summary>
        private IServiceFactory m_ServiceFactory;
        private string m_ConfigurationObjectId;
    }
}
