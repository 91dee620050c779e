/*
 * Converts Welrator element nodes into UaDataSimaticNode server nodes for methods and their
 * parameters, building each parameter node through the input or output constructor path. Each of
 * the three public ConvertToUaDataServerNode overloads stores the service factory and
 * configuration object id in fields. It then creates the node through CreateParameterWelratorNode,
 * sets its local data mapping and calls CopyChildren, whose helpers read those fields while
 * converting children. Without explicit flags, a node is classified by its own name, its parent's
 * name or its parent's argument flags. With flags, the flags decide and are passed down to the
 * descendants. A method keeps only its UAMethod_InParameters and UAMethod_OutParameters children,
 * each with its subtree.
 */
using System;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaDataWelratorNodeTypes.ParameterNodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Converts Business Logic OPC UA Welrator Element nodes to Server Node
    /// </summary>
    internal class WelratorEditorVirtualUaDataNodeFactory
    {
        #region Methods

        /// <summary>
        /// Convert the business logic opc ua element node to ua data nodes.
        /// </summary>
        internal UaDataServerNode ConvertToUaDataServerNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool useOriginalNodeName)
        {
            if (node == null)
            {
                return null;
            }

            // A tag table or sub folder converts to null rather than to a server node.
            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            // Stored before any child is converted, because the Copy helpers read these fields
            // instead of taking them as arguments; each entry call replaces the values from the
            // previous one.
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;

            // isNestedChild is false at this level; the name of the node or of its parent decides
            // whether it becomes an input, output or regular node.
            var newNode = CreateParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalNodeName, false);

            // Set before the children are copied, so a method maps to its quoted full name plus
            // .Method and any other node maps to its quoted LocalData path.
            newNode.SetLocalDataMapping(GetLocalData(node));

            // CopyChildren returns false only for null arguments, which cannot happen here after
            // the checks above.
            if (CopyChildren(node, newNode) == false)
            {
                return null;
            }

            return newNode;
        }

        /// <summary>
        /// Same as the overload above with useOriginalNodeName fixed to true; the flagless Copy
        /// helpers use this overload for children.
        /// </summary>
        internal UaDataServerNode ConvertToUaDataServerNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory)
        {
            if (node == null)
            {
                return null;
            }

            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;

            var newNode = CreateParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, true, false);

            newNode.SetLocalDataMapping(GetLocalData(node));

            if (CopyChildren(node, newNode) == false)
            {
                return null;
            }

            return newNode;
        }

        /// <summary>
        /// In this flag-driven variant, isInputArgument and isOutputArgument choose the node kind
        /// instead of names, and the four-argument CopyChildren passes both flags on to the
        /// children of argument nodes.
        /// </summary>
        internal UaDataServerNode ConvertToUaDataServerNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool isInputArgument, bool isOutputArgument, bool useOriginalName, bool isNestedChild = false)
        {
            if (node == null)
            {
                return null;
            }

            if (node.IsTagTable || node.IsSubFolder)
            {
                return null;
            }

            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;

            var newNode = CreateParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalName, isInputArgument, isOutputArgument, isNestedChild);

            newNode.SetLocalDataMapping(GetLocalData(node));

            if (CopyChildren(node, newNode, isInputArgument, isOutputArgument) == false)
            {
                return null;
            }

            return newNode;
        }

        /// <summary>
        /// Precondition: node and parent must be non-null with a non-null NodeName, since both
        /// names are read. Example: a child of a node named UAMethod_InParameters becomes an input
        /// node. A node named UAMethod_OutParameters under a parent flagged IsInputArgument also
        /// becomes an input node, because the input test runs first.
        /// </summary>
        private UaDataSimaticNode CreateParameterWelratorNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool useOriginalNodeName, bool isNestedChild)
        {
            if (node.NodeName.Equals(s_UAMethodInParameters) || parent.NodeName.Equals(s_UAMethodInParameters) || parent.IsInputArgument)
            {
                return CreateInParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalNodeName, isNestedChild);
            }
            if (node.NodeName.Equals(s_UAMethodOutParameters) || parent.NodeName.Equals(s_UAMethodOutParameters) || parent.IsOutputArgument)
            {
                return CreateOutParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalNodeName, isNestedChild);
            }

            return CreateRegularWelratorNode(node, parent, configurationObjectId, serviceFactory);
        }

        /// <summary>
        /// Input wins when both flags are set; with neither set, a regular node is built and
        /// useOriginalNodeName and isNestedChild go unused.
        /// </summary>
        private UaDataSimaticNode CreateParameterWelratorNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool useOriginalNodeName, bool isInputArgument, bool isOutputArgument, bool isNestedChild)
        {
            if (isInputArgument)
            {
                return CreateInParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalNodeName, isNestedChild);
            }
            if (isOutputArgument)
            {
                return CreateOutParameterWelratorNode(node, parent, configurationObjectId, serviceFactory, useOriginalNodeName, isNestedChild);
            }

            return CreateRegularWelratorNode(node, parent, configurationObjectId, serviceFactory);
        }

        /// <summary>
        /// Differs from CreateOutParameterWelratorNode only in the pair of booleans after parent:
        /// true, false here and false, true there.
        /// </summary>
        private UaDataSimaticNode CreateInParameterWelratorNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool useOriginalNodeName, bool isNestedChild)
        {
            return new UaDataSimaticNode(node, serviceFactory, configurationObjectId, parent, true, false, useOriginalNodeName, isNestedChild);
        }

        private UaDataSimaticNode CreateOutParameterWelratorNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory, bool useOriginalNodeName, bool isNestedChild)
        {
            return new UaDataSimaticNode(node, serviceFactory, configurationObjectId, parent, false, true, useOriginalNodeName, isNestedChild);
        }

        /// <summary>
        /// Regular nodes use the shorter constructor, so useOriginalNodeName and isNestedChild have
        /// no effect on them.
        /// </summary>
        private UaDataSimaticNode CreateRegularWelratorNode(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, string configurationObjectId, IServiceFactory serviceFactory)
        {
            return new UaDataSimaticNode(node, serviceFactory, configurationObjectId, parent);
        }

        /// <summary>
        /// Example: a method or virtual method folder with full name X maps to X passed through
        /// AddDoubleQuotes, followed by a dot and Method. Every other node maps to its LocalData
        /// text passed through DoubleQuoteAPathname, and a null LocalData throws at ToString.
        /// </summary>
        private string GetLocalData(UaDataWelratorElementNode node)
        {
            if (node.IsMethod)
            {
                return StringExtension.Concatenate(StringExtension.Concatenate(StringExtension.AddDoubleQuotes(node.FullName), "."), s_Method);
            }
            if (node.IsVirtualMethodFolder)
            {
                return StringExtension.Concatenate(StringExtension.Concatenate(StringExtension.AddDoubleQuotes(node.FullName), "."), s_Method);
            }

            return StringExtension.DoubleQuoteAPathname(node.LocalData.ToString());
        }

        /// <summary>
        /// Converts each child with the given flags and useOriginalName true, then recurses into
        /// every child that has children. The recursive call passes isNestedChild true, so only the
        /// first level copied here keeps the caller's isNestedChild value.
        /// </summary>
        private void CopyArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode, bool isInputArgument, bool isOutputArgument, bool isNestedChild = false)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory, isInputArgument, isOutputArgument, true, isNestedChild);

                toListDataNode.AddNode(childNode);

                if (child.HasChildren)
                {
                    CopyArguments(child, childNode as UaDataSimaticNode, isInputArgument, isOutputArgument, true);
                }
            }
        }

        /// <summary>
        /// Passes the caller's flags through unchanged, with useOriginalName true and isNestedChild
        /// false.
        /// </summary>
        private void CopyInputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode, bool isInputArgument, bool isOutputArgument)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory, isInputArgument, isOutputArgument, true, false);

                toListDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// In this flagless variant, children go through the four-argument public overload, so they
        /// are classified by name and by the parent's flags; under an input argument they reach the
        /// input path through the parent.IsInputArgument test.
        /// </summary>
        private void CopyInputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory);

                toListDataNode.AddNode(childNode);
            }
        }

        private void CopyOutputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode, bool isInputArgument, bool isOutputArgument)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory, isInputArgument, isOutputArgument, true, false);

                toListDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// Under an output argument, children reach the output path through the
        /// parent.IsOutputArgument test, unless a name test or the input test matches first.
        /// </summary>
        private void CopyOutputArguments(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode child in fromOpcUaWelratorElementNode.Children)
            {
                UaDataServerNode childNode = ConvertToUaDataServerNode(child, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory);

                toListDataNode.AddNode(childNode);
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against the two method parameter container names;
        /// CopyArgumentSections skips every other child of a method.
        /// </summary>
        private bool IsValidType(UaDataWelratorElementNode node)
        {
            if (node.NodeName.Equals(s_UAMethodInParameters))
            {
                return true;
            }
            if (node.NodeName.Equals(s_UAMethodOutParameters))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true at the first child whose BrowseName equals the new node's BrowseName
        /// property, compared with String.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private bool CheckIfBrowsNameIsDouble(UaDataNode toListDataNode, IDataNode newNode)
        {
            String browseNameFromNewNode = newNode.GetPropertyValue("BrowseName");

            foreach (UaDataNode data in toListDataNode.Children)
            {
                if (data.BrowseName.Equals(browseNameFromNewNode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Names are not compared: any existing child that agrees with the new node on the input
        /// flag, or failing that on the output flag, counts as a match. Example: an existing child
        /// with input true and output false matches a new node with the same pair but not one with
        /// input false and output true. An empty child list never matches.
        /// </summary>
        private bool CheckIfNodeIsInTheList(UaDataNode toListDataNode, IDataNode newNode)
        {
            foreach (UaDataNode data in toListDataNode.Children)
            {
                if (data.IsInputArgument == newNode.IsInputArgument)
                {
                    return true;
                }
                else if (data.IsOutputArgument == newNode.IsOutputArgument)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Each UAMethod_InParameters or UAMethod_OutParameters child is converted with
        /// useOriginalNodeName false. If no existing child matches it, it is added and its children
        /// are converted with the container's own input and output flags. A container that matches
        /// an existing child is dropped together with its children.
        /// </summary>
        private void CopyArgumentSections(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode)
        {
            foreach (UaDataWelratorElementNode uadata in fromOpcUaWelratorElementNode.Children)
            {
                    if (!IsValidType(uadata))
                    {
                        continue;
                    }

                    UaDataServerNode childNode = ConvertToUaDataServerNode(uadata, fromOpcUaWelratorElementNode, m_ConfigurationObjectId, m_ServiceFactory, false);
                    if (CheckIfNodeIsInTheList(toListDataNode, childNode) == false)
                    {
                        toListDataNode.AddNode(childNode);

                        foreach (UaDataWelratorElementNode child in uadata.Children)
                        {
                            UaDataServerNode uaDataServerNode = ConvertToUaDataServerNode(child, uadata, m_ConfigurationObjectId, m_ServiceFactory, childNode.IsInputArgument, childNode.IsOutputArgument, true, false);
                            (childNode as UaDataSimaticNode).AddNode(uaDataServerNode);

                            // Deeper descendants follow through CopyArguments with the same flags
                            // and isNestedChild true.
                            if (child.HasChildren)
                            {
                                CopyArguments(child, uaDataServerNode as UaDataSimaticNode, childNode.IsInputArgument, childNode.IsOutputArgument, true);
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// A method keeps only its parameter containers; no other child is copied.
        /// </summary>
        private void CopyMethod(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode)
        {
            CopyArgumentSections(fromOpcUaWelratorElementNode, toListDataNode);
        }

        /// <summary>
        /// Copy all children from UaDataWelratorElementNode to UaDataWelratorNode
        /// </summary>
        private bool CopyChildren(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode, bool isInputArgument, bool isOutputArgument)
        {
            // This is the only false result; every kind of node returns true, with children copied
            // only for argument and method nodes.
            if ((fromOpcUaWelratorElementNode == null) || (toListDataNode == null))
            {
                return false;
            }

            // The order matters: in/out is checked first and copies its children once.
            if (fromOpcUaWelratorElementNode.IsInOutArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode, isInputArgument, isOutputArgument);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsInputArgument)
            {
                CopyInputArguments(fromOpcUaWelratorElementNode, toListDataNode, isInputArgument, isOutputArgument);
                return true;
            }
            if (fromOpcUaWelratorElementNode.IsOutputArgument)
            {
                CopyOutputArguments(fromOpcUaWelratorElementNode, toListDataNode, isInputArgument, isOutputArgument);
                return true;
            }
            // A method inside a flag-driven subtree still goes through CopyArgumentSections, which
            // converts its containers without the inherited flags.
            if (fromOpcUaWelratorElementNode.IsMethod)
            {
                CopyMethod(fromOpcUaWelratorElementNode, toListDataNode);
                return true;
            }

            return true;
        }

        /// <summary>
        /// Copy all children from UaDataWelratorElementNode to UaDataWelratorNode
        /// </summary>
        private bool CopyChildren(UaDataWelratorElementNode fromOpcUaWelratorElementNode, UaDataSimaticNode toListDataNode)
        {
            // Flagless variant with the same branch order, but argument children are converted
            // through the name-based overload.
            if ((fromOpcUaWelratorElementNode == null) || (toListDataNode == null))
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
        #endregion Methods

        /// <summary>
        /// Written by every public ConvertToUaDataServerNode call and read by the Copy helpers, so
        /// they hold the values from the latest entry call.
        /// </summary>
        private IServiceFactory m_ServiceFactory;
        private string m_ConfigurationObjectId;

        private const string s_InputArgumentSection = "InputArgumentSection";
        private const string s_OutputArgumentSection = "OutputArgumentSection";
        /// <summary>
        /// Compared by exact ordinal match against NodeName in CreateParameterWelratorNode and
        /// IsValidType.
        /// </summary>
        private const string s_UAMethodInParameters = "UAMethod_InParameters";
        private const string s_UAMethodOutParameters = "UAMethod_OutParameters";
        /// <summary>
        /// GetLocalData appends this suffix after a dot to the quoted full name of methods and
        /// virtual method folders.
        /// </summary>
        private const string s_Method = "Method";
    }
}
