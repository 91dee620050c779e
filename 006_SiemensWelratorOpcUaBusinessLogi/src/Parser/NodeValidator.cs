using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;


namespace Siemens.Welrator.OpcUa.BusinessLogic.Parser
{
    /// <summary>
    /// This class checks if one or more given nodes are valid for a given ClientInterfaceListHandler.
    /// </summary>
    internal class NodeValidator
    {
        #region Nested classes, enumerations, delegates

        // ReSharper disable once InconsistentNaming
        private const int MAX_METHOD_ARGUMENET_COUNT = 20;

        #endregion Nested classes, enumerations, delegates

        #region Private fields

        private readonly IInterfaceListHandler m_ClientInterfaceListHandler;

        private readonly ClientInterfaceListTypes.Types m_InterfaceType;

        /// <summary>
        /// delegate array containing a method for each check to be made
        /// </summary>
        private Func<ListDataNode, FeedbackArgs>[] Checks;

        /// <summary>
        /// delegate array containing a method for each check to be made on a node,
        /// to flag it as compatible to the current Drag and Drop operation target list
        /// </summary>
        private Func<ListDataNode, FeedbackArgs>[] DragDropChecks;

        /// <summary>
        /// delegate array containing a method for each check to be made for Drag and Drop of entire structures, rather than single elements.
        /// </summary>
        private Func<ListDataNode, FeedbackArgs>[] StructureChecks;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Initializes the NodeValidator class.
        /// </summary>
        /// <param name="interfaceType"> The type of the interface list.</param>
        /// <param name="interfaceListHandler"> A reference to the ClientInterfaceListHandler to check nodes of.</param>
        public NodeValidator(ClientInterfaceListTypes.Types interfaceType, IInterfaceListHandler interfaceListHandler)
        {
            m_ClientInterfaceListHandler = interfaceListHandler;
            m_InterfaceType = interfaceType;
            SetupChecks(interfaceType);
            SetUpDragDropQualifiyChecks(interfaceType);
            SetupStructureChecks(interfaceType);
        }

        #endregion Constructors

        #region Public properties

        public List<UaDataNode> RelevantNodes { get; set; }
        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Checks if a list of DataNodes are valid for the list this class was initialized with.
        /// <param name="dataNodes"> The Nodes to check.</param>
        /// <param name="feedback"> If a single node of the nodes failed to pass all checks, the FeedbackArgs containing the error will be written to this.</param>
        /// <returns> Returns true if all nodes passed all checks.</returns>
        /// </summary>
        public bool IsQualifiedForDragDrop(IEnumerable<ListDataNode> dataNodes, out FeedbackArgs feedback)
        {
            feedback = null;

            // An empty sequence passes, and feedback stays null. Only the list-compatibility check
            // runs here.
            foreach (var node in dataNodes)
            {
                if (!RunDragDropChecks(node, out feedback))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks if a list of DataNodes are valid for the list this class was initialized with.
        /// <param name="dataNodes"> The Nodes to check.</param>
        /// <param name="feedback"> If a single node of the nodes failed to pass all checks, the FeedbackArgs containing the error will be written to this.</param>
        /// <returns> Returns true if all nodes passed all checks.</returns>
        /// </summary>
        public bool NodesValid(IEnumerable<ListDataNode> dataNodes, out FeedbackArgs feedback)
        {
            feedback = null;

            foreach (var node in dataNodes)
            {
                // The first failing check stops the whole batch, and its feedback is passed back
                // to the caller.
                if (!RunChecks(node, out feedback))
                {
                    return false;
                }

                // Method children are arguments, and ValidateMethodArguments already checked them.
                // Running the general checks on them would reject them, because arguments are not
                // variables or methods.
                if (node.IsMethod)
                {
                    continue;
                }

                if (node.HasChildren)
                {
                    // Children of non-method nodes are checked recursively with the same Checks,
                    // including HasSameNodeId, so a child already in the list also fails.
                    if (!NodesValid(node.Children, out feedback))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Calculates a list of ListDataNodes without duplicates by node ids inside.
        /// <param name="dataNodes"> The Nodes to check.</param>
        /// <returns> Returns a list of ListDataNodes without duplicates by node ids inside.</returns>
        /// </summary>
        public static IEnumerable<ListDataNode> CalcUniqueNodeList(IEnumerable<ListDataNode> dataNodes)
        {
            var returnList = new List<ListDataNode>();
            foreach (var node in dataNodes)
            {
                // Linear search for each node, so this is O(n²). The first node with a given
                // NodeId is kept and the input order is preserved.
                if (returnList.All(n => n.NodeId != node.NodeId))
                {
                    returnList.Add(node);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Replaces the nodes of a list with another list of nodes.
        /// </summary> 
        /// <param name="dataNodes"> The new nodes to replace with.</param>
        public void ReplaceNodes(IEnumerable<ListDataNode> dataNodes)
        {
            ReplaceNodesRecursive(dataNodes);
        }

        public void UnifiyDisplayNames()
        {
            // This throws when no list handler was given. The existing list nodes are passed as
            // the new nodes, so every node already in the list is renamed against the others.
            UnifiyDisplayNames(m_ClientInterfaceListHandler.GetListNodes().OfType<ListDataNode>().ToList());
        }

        public void UnifiyDisplayNames(IList<ListDataNode> newDataNodes)
        {
            // get the distinct list of nodes in the list + the new data nodes
            var distinctNodeList = new List<ListDataNode>();

            var nodes = this.ListNodes();
            // ListNodes returns null when no list handler was given. In that case only the new
            // nodes are compared with each other.
            if (nodes != null)
            {
                distinctNodeList = new List<ListDataNode>(nodes);
            }
            distinctNodeList.AddRange(newDataNodes);

            // Duplicates by NodeId are dropped, with the first occurrence winning. List nodes come
            // before the new nodes, so a node already in the list keeps its name as the reference
            // for the clash test.
            var uniqueNodes = CalcUniqueNodeList(distinctNodeList).ToList();

            // Renaming changes NodeName on the shared objects inside uniqueNodes. Later nodes in
            // the batch are therefore checked against the names already given to earlier ones.
            foreach (var node in newDataNodes)
            {
                var count = 0;

                // this is for the default name (e.g. Element_1)
                if (string.IsNullOrEmpty(node.NodeName))
                {
                    // An empty name is replaced with the default before any lookup, because the
                    // collision test below calls Equals on names and builds suffixes from
                    // NodeName.
                    node.NodeName = "Element_1";
                }

                var tempNodeName = node.NodeName;

                // Loops until no other node (different NodeId) in the current list or the new
                // batch uses the candidate name. The node itself is skipped by id, so re-adding an
                // existing node keeps its name. Example: if "Temp" and "Temp_1" are taken by other
                // ids, the result is "Temp_2".
                while (uniqueNodes.Any(ln => ln.NodeName.Equals(tempNodeName) && !ln.NodeId.Equals(node.NodeId)))
                {
                    count++;
                    
                     // Default names are trimmed to the "Element" prefix before numbering, so a
                     // taken "Element_1" becomes "Element_1", "Element_2", and so on, and not
                     // "Element_1_1". After the first pass NodeName no longer starts with
                     // "Element_", so later passes only change the counter.
                     if (node.NodeName.StartsWith("Element_"))
                    {
                        var index = node.NodeName.IndexOf('_');
                        node.NodeName = node.NodeName.Remove(index);
                    }

                    tempNodeName = node.NodeName + "_" + count;
                }

                node.NodeName = tempNodeName;
            }
        }

        /// <summary>
        /// Yields the amount of the number of selected ListDataNodes that are UaDataNode objects, meaning that are linked to UA model objects.
        /// </summary> 
        /// <param name="dataNodes"> The list with the new nodes.</param>
        /// <returns> The amount of the number of selected ListDataNodes.</returns>
        public int CheckNumberOfSelectedObjectNodes(IEnumerable<ListDataNode> dataNodes)
        {
            return dataNodes.Count(node => node.IsObject);
        }

        /// <summary>
        /// Returns a list of valid ListDataNodes to either add to a read, write or method interface list.
        /// </summary>
        /// <param name="dataNodes"> The IEnumerable to filter.</param>
        /// <returns>A list of ListDataNodes that are properties, variables or are inside a struct but have no children of their own. Duplicates are removed.</returns>
        public List<ListDataNode> FilterValidNodesForANewMethodList(IEnumerable<ListDataNode> dataNodes)
        {
            // ValidateMethodArguments fails for any non-method node, and IsNodeCompatibleWithList
            // for the Method type also needs IsMethod. So on a Method validator only methods can
            // pass, and on a Read or Write validator nothing can pass.
            var filterChecks = new Func<ListDataNode, FeedbackArgs>[]
            {
                IsNodeCompatibleWithList,
                HasCorrectDataRanking,
                HasValidDataType,
                ValidateMethodArguments
            };


            var distinctValidDataDict = new Dictionary<string, ListDataNode>();
            // Reset to true after each node so that a failure on one node does not reject the
            // nodes that follow it.
            var check = true;
            foreach (var node in dataNodes)
            {
                foreach (var checkDelegate in filterChecks)
                {
                    if (!checkDelegate(node).Success)
                    {
                        check = false;
                    }
                }

                // The non-short-circuit '&' evaluates both sides. The result is the same as '&&'
                // here because neither side has side effects. Only the first valid node with a
                // given NodeId is kept. Every check runs even after one has failed, and all of
                // their feedback is discarded.
                if (!distinctValidDataDict.ContainsKey(node.NodeId) & check)
                {
                    distinctValidDataDict.Add(node.NodeId, node);
                }

                check = true;
            }

            return distinctValidDataDict.Values.ToList();
        }

        /// <summary>
        /// Returns a list of valid ListDataNodes to either add to a read, write or method interface list.
        /// </summary>
        /// <param name="dataNodes"> The IEnumerable to filter.</param>
        /// <returns>A list of ListDataNodes that are properties, variables or are inside a struct but have no children of their own. Duplicates are removed.</returns>
        public List<ListDataNode> FilterValidNodesForANewReadWriteList(IEnumerable<ListDataNode> dataNodes)
        {
            // HasValidateStructure is used here in place of the method-argument check. Children of
            // a structured node must also pass StructureChecks.
            var filterChecks = new Func<ListDataNode, FeedbackArgs>[]
            {
                IsNodeCompatibleWithList,
                HasCorrectDataRanking,
                HasValidDataType,
                HasValidateStructure
            };

            var distinctValidDataDict = new Dictionary<string, ListDataNode>();
            var check = true;
            foreach (var node in dataNodes)
            {
                foreach (var checkDelegate in filterChecks)
                {
                    if (!checkDelegate(node).Success)
                    {
                        check = false;
                    }
                }

                if (!distinctValidDataDict.ContainsKey(node.NodeId) & check)
                {
                    distinctValidDataDict.Add(node.NodeId, node);
                }

                check = true;
            }

            return distinctValidDataDict.Values.ToList();
        }

        /// <summary>
        /// Returns a list of valid ListDataNodes.
        /// </summary>
        /// <param name="dataNodes"> The IEnumerable to filter.</param>
        /// <returns>A list of ListDataNodes that are properties, variables or are inside a struct but have no children of their own. Duplicates are removed.</returns>
        public List<ListDataNode> FilterValidNodes(IEnumerable<ListDataNode> dataNodes)
        {
            var distinctValidDataDict = new Dictionary<string, ListDataNode>();
            var check = true;
            foreach (var node in dataNodes)
            {
                // Checks depends on the interface type and on whether a list handler exists. With
                // a handler, HasSameNodeId rejects nodes whose NodeId is already in the list.
                foreach (var checkDelegate in Checks)
                {
                    if (!checkDelegate(node).Success)
                    {
                        check = false;
                    }
                }

                if (!distinctValidDataDict.ContainsKey(node.NodeId) & check)
                {
                    distinctValidDataDict.Add(node.NodeId, node);
                }

                check = true;
            }

            return distinctValidDataDict.Values.ToList();
        }

        /// <summary>
        /// Recursive method to collect all Variables of a UA Instance without elements with structure.
        /// </summary> 
        /// <param name="uaModel">The ModelDictionary for getting the instance of the NodeId</param> 
        /// <param name="uaNode"> The node with the Variables to check (with each children Node recursive)</param>
        /// <param name="listOfVariables">all Variables of a UA Instance without structures</param>
        public void CollectRemoveStructure(UaNodeSet uaModel, UaInstance uaNode, ref List<UaDataNode> listOfVariables)
        {
            foreach (var node in uaNode.Children)
            {
                var varNode = uaModel.Lookup(node.NodeId) as UaInstance;
                if (varNode != null)
                {
                    CollectRemoveStructure(uaModel, node, ref listOfVariables);
                    // A child object is recursed into first and is then added only when it has a
                    // data type and no children of its own. Structured nodes are excluded, and
                    // only their leaves are added.
                    if (HasDataType(uaModel, varNode) && node.Children.Any() == false)
                    {
                        listOfVariables.Add(new UaDataNode(uaModel, node));
                    }
                }
            }

            // The direct variables of each visited instance are appended after its children, so
            // the list order is depth-first with children before variables.
            var variables = uaNode.Variables(uaModel).Where(va => HasDataType(uaModel, va)).Select(va => new UaDataNode(uaModel, va));
            listOfVariables.AddRange(variables);
        }

        /// <summary>
        /// Recursive method to collect all Variables of a UA Instance with elements with structure.
        /// </summary> 
        /// <param name="uaModel">The ModelDictionary for getting the instance of the NodeId</param> 
        /// <param name="uaNode"> The node with the Variables to check (with each children Node recursive)</param>
        /// <param name="listOfVariables">all Variables of a UA Instance with structures</param>
        public void CollectWithStructure(UaNodeSet uaModel, UaInstance uaNode, ref List<UaDataNode> listOfVariables)
        {
            foreach (var node in uaNode.Children)
            {
                var varNode = uaModel.Lookup(node.NodeId) as UaInstance;
                if (varNode != null)
                {
                    CollectWithStructure(uaModel, node, ref listOfVariables);
                    // This is the opposite of CollectRemoveStructure: only typed nodes that have
                    // children, meaning structures, are added as a whole, along with the direct
                    // variables found at each level.
                    if (HasDataType(uaModel, varNode) && node.Children.Any())
                    {
                        listOfVariables.Add(new UaDataNode(uaModel, node));
                    }
                }
            }

            var variables = uaNode.Variables(uaModel).Where(va => HasDataType(uaModel, va)).Select(va => new UaDataNode(uaModel, va));
            listOfVariables.AddRange(variables);
        }


        /// <summary>
        /// Checks if a ListDataNode object to be added to the list has a duplicate inside the list.
        /// </summary>
        /// <param name="node">The ListDataNode that we want to add to the list.</param>
        /// <returns>True if there was a duplicate (a node with another id but the same name exists already in the list). False otherwise.</returns> 
        public bool IsDuplicateOf(ListDataNode node)
        {
            return ListNodes().Any(listNode => listNode.NodeId != node.NodeId && listNode.NodeName == node.NodeName);
        }

        /// <summary>
        /// Return the string of display names of the new dataNode to be added to the list.
        /// </summary>
        /// <param name="dataNode">The ListDataNode that we want to add to the list.</param>
        /// <returns>String of display names of the new dataNode to be added to the list.</returns> 
        public string UnifiyDisplayNameProposal(ListDataNode dataNode)
        {
            // This throws when no list handler was given, because ListNodes then returns null and
            // the List constructor does not accept null.
            var distinctNodeList = new List<ListDataNode>(ListNodes()) { dataNode };

            var uniqueNodes = CalcUniqueNodeList(distinctNodeList).ToList();

            var node = dataNode;
            var count = 0;

            var tempNodeName = node.NodeName;

            // Same collision rule as UnifiyDisplayNames, but only the returned string changes;
            // dataNode.NodeName is left as it is. There is no trimming of the "Element_" prefix,
            // so a clash on "Element_1" proposes "Element_1_1".
            while (uniqueNodes.Any(ln => ln.NodeName.Equals(tempNodeName) && !ln.NodeId.Equals(node.NodeId)))
            {
                count++;
                tempNodeName = node.NodeName + "_" + count;
            }

            return tempNodeName;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Populates the checks array with all the checks which were selected in the parameters.
        /// </summary>
        /// <param name="interfaceType"> The type of the interface list.</param>
        private void SetupChecks(ClientInterfaceListTypes.Types interfaceType)
        {
            var tempChecks =
                new List<Func<ListDataNode, FeedbackArgs>>
            {
                IsNodeCompatibleWithList,
                HasCorrectDataRanking,
                HasValidDataType,
            };

            // Structure validation and method-argument validation exclude each other: Method lists
            // get only the argument check, and every other type gets only the structure check.
            if (interfaceType != ClientInterfaceListTypes.Types.Method)
            {
                tempChecks.Add(HasValidateStructure);
            }

            if (interfaceType == ClientInterfaceListTypes.Types.Method)
            {
                tempChecks.Add(ValidateMethodArguments);
            }

            // The duplicate-id check is only possible when there is a list to compare against. It
            // must be added last so that cheaper type checks report first.
            if (m_ClientInterfaceListHandler != null)
            {
                tempChecks.Add(HasSameNodeId);
            }

            Checks = tempChecks.ToArray();
        }

        /// <summary>
        /// Populates the DragDropChecks array with all the checks which are needed for Drag and Drop operations.
        /// </summary>
        /// <param name="interfaceType"> The type of the interface list.</param>
        private void SetUpDragDropQualifiyChecks(ClientInterfaceListTypes.Types interfaceType)
        {
            var tempChecks =
                new List<Func<ListDataNode, FeedbackArgs>>
                {
                    IsNodeCompatibleWithList
                };

            DragDropChecks = tempChecks.ToArray();
        }

        /// <summary>
        /// Populates the StructureChecks array with all the checks which were selected in the parameters.
        /// </summary>
        /// <param name="interfaceType"> The type of the interface list.</param>
        private void SetupStructureChecks(ClientInterfaceListTypes.Types interfaceType)
        {
            var tempChecks =
                new List<Func<ListDataNode, FeedbackArgs>>
                {
                    IsNodeCompatibleWithList,
                    HasCorrectDataRanking,
                    HasValidDataType
                };

            // Structure children are checked against the list as well, so a member that is already
            // in the list makes its parent structure invalid.
            if (m_ClientInterfaceListHandler != null)
            {
                tempChecks.Add(HasSameNodeId);
            }

            StructureChecks = tempChecks.ToArray();
        }

        /// <summary>
        /// Checks if the given node name is used by any node inside the interfacelist
        /// </summary>
        /// <param name="name"> The name to check.</param>
        /// <returns> Returns true if the name is already used.</returns>
        private bool NodeListHasDuplicateNames(string name)
        {
            return ListNodes().Any(ln => ln.NodeName == name);
        }

        /// <summary>
        /// Runs all checks which were populated, returns the first check that failed.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <param name="feedback"> If the check failed the FeedbackArgs containing the reason of the error will be written to this.</param>
        /// <returns> Returns true if all checks passed.</returns>
        private bool RunDragDropChecks(ListDataNode dataNode, out FeedbackArgs feedback)
        {
            foreach (var dragDropCheck in DragDropChecks)
            {
                var ddCheck = dragDropCheck(dataNode);
                if (!ddCheck.Success)
                {
                    feedback = ddCheck;
                    return false;
                }
            }

            feedback = null;
            return true;
        }

        /// <summary>
        /// Runs all checks which were populated, returns the first check that failed.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <param name="feedback"> If the check failed the FeedbackArgs containing the reason of the error will be written to this.</param>
        /// <returns> Returns true if all checks passed.</returns>
        private bool RunChecks(ListDataNode dataNode, out FeedbackArgs feedback)
        {
            foreach (var check in Checks)
            {
                var ddCheck = check(dataNode);
                if (!ddCheck.Success)
                {
                    feedback = ddCheck;
                    return false;
                }
            }

            feedback = null;
            return true;
        }

        /// <summary>
        /// Gets the list of ListNodes from the clientInterfaceListHandler filtered to their correct type.
        /// </summary>
        /// <returns> Returns the list of ListNodes from the clientInterfaceListHandler filtered to their correct type.</returns>
        private IEnumerable<ListDataNode> ListNodes()
        {
            var tmpHandler = m_ClientInterfaceListHandler;
            // Returns null, not an empty sequence, when there is no handler. Callers that
            // enumerate the result without a null check throw in that case.
            return tmpHandler?.GetListNodes().OfType<ListDataNode>();
        }

        /// <summary>
        /// Checks if the given node has a duplicate nodeId in the interfacelist.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs HasSameNodeId(ListDataNode dataNode)
        {
            // This throws when no handler is set, but it is only added to the check arrays when a
            // handler exists.
            List<ListDataNode> result = ListNodes().Where(node => node.NodeId == dataNode.NodeId).ToList();

            if (result.Count == 0)
            {
                return new SuccessFeedback();
            }

            return new NodeFeedbackArgs(false, "NodeIdAlreadyExists", FeedbackMessageCodes.NodeIdAlreadyExists, result);
        }

        /// <summary>
        /// Checks if the given node has a valid data type.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs HasValidDataType(ListDataNode dataNode)
        {
            if (dataNode.IsMethod)
            {
                return new SuccessFeedback();
            }

            if (!dataNode.HasValidDataType || string.IsNullOrEmpty(dataNode.NodeType))
            {
                return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidNode, dataNode);
            }
            return new SuccessFeedback();
        }

        /// <summary>
        /// Checks if the given node is Property, a Variable or a Method that is not in a structure. Arguments should not be added to these lists.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs HasCorrectDataRanking(ListDataNode dataNode)
        {
            bool isProperty = dataNode.IsVariable || dataNode.IsProperty;
            bool isMethod = dataNode.IsMethod;

            if (!isProperty && !isMethod)
            {
                return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidNode, dataNode);
            }

            return new SuccessFeedback();
        }

        /// <summary>
        /// Checks if the given node is compatible with the type of the targetlist.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs IsNodeCompatibleWithList(ListDataNode dataNode)
        {
            // Every check array starts with this check, so a null node is reported here as an
            // exception and not as feedback.
            if (dataNode == null)
            {
                throw new ArgumentNullException("dataNode");
            }

            var code = FeedbackMessageCodes.None;

            switch (m_InterfaceType)
            {
                case ClientInterfaceListTypes.Types.Read:
                    if (dataNode.IsMethod)
                    {
                        code = FeedbackMessageCodes.MethodsOnlyInMethodList;
                    }
                    else if (!dataNode.IsCurrentRead())
                    {
                        code = FeedbackMessageCodes.NodeInvalidForReadList;
                    }

                    break;
                case ClientInterfaceListTypes.Types.Write:
                    if (dataNode.IsMethod)
                    {
                        code = FeedbackMessageCodes.MethodsOnlyInMethodList;
                    }
                    else if (!dataNode.IsCurrentWrite())
                    {
                        code = FeedbackMessageCodes.NodeInvalidForWriteList;
                    }

                    break;
                case ClientInterfaceListTypes.Types.Method:
                    if (!dataNode.IsMethod)
                    {
                        code = FeedbackMessageCodes.NodeInvalidForMethodList;
                    }

                    break;
                // Any interface type other than Read, Write or Method rejects every node.
                default:
                    code = FeedbackMessageCodes.InvalidNode;
                    break;
            }

            // Success only when no rule set a failure code. The failing code is passed back so the
            // caller can show the specific reason.
            return new NodeFeedbackArgs(FeedbackMessageCodes.None == code, "", code, dataNode);
        }

        /// <summary>
        /// Filters the ListDataNodes which are the same as the ListDataNodes passed as an argument.
        /// </summary>
        /// <param name="dataNodes"> The ListDataNodes to use as a filter.</param>
        /// <returns> Returns an enumerable which only consists of ListDataNodes with the same node ids as the ListDataNodes passed as an argument.</returns>
        private IEnumerable<ListDataNode> CollectNodesToReplace(IEnumerable<ListDataNode> dataNodes)
        {
            var listElements = new List<ListDataNode>();
            foreach (var dataNode in dataNodes)
            {
                var interfaceListNodes = ListNodes();
                listElements.AddRange(interfaceListNodes.Where(node => node.NodeId == dataNode.NodeId));
            }

            return listElements;
        }

        /// <summary>
        /// Collects the nodes to replace (the nodes inside the interface list with the same node ids) and replaces them with the new node passed as an argument.
        /// </summary>
        /// <param name="dataNodes"> The node to replace with.</param>
        private void ReplaceListDataNodes(IEnumerable<ListDataNode> dataNodes)
        {
            if (m_ClientInterfaceListHandler == null)
            {
                return;
            }

            if (dataNodes == null)
            {
                return;
            }

            var nodes = dataNodes as ListDataNode[] ?? dataNodes.ToArray();
            foreach (var nodeToReplace in CollectNodesToReplace(nodes))
            {
                // node[0] is the first new node with that id. When the list holds several entries
                // with the same id, each of them is replaced with that same node.
                var node = nodes.Where(n => n.NodeId == nodeToReplace.NodeId).ToList();
                m_ClientInterfaceListHandler.ReplaceNode(nodeToReplace, node[0]);
            }
        }

        /// <summary>
        /// Replaces all children of a node recursively with the children of another node.
        /// </summary>
        /// <param name="dataNodes"> The ListDataNodes which children will be replaced.</param>
        /// <param name="nodesToOverride"> The ListDataNodes which to use as a replacement for the children.</param>
        private void ReplaceSubNodesRecursive(IEnumerable<ListDataNode> dataNodes, IEnumerable<ListDataNode> nodesToOverride)
        {
            var listDataNodes = nodesToOverride as ListDataNode[] ?? nodesToOverride.ToArray();
            foreach (var dataNode in dataNodes)
            {
                // Sub-nodes are matched by name, not by NodeId, so children with equal names at
                // any position in the override set receive the same properties.
                var oldNodes = listDataNodes.Where(node => node.NodeName == dataNode.NodeName);

                foreach (var dataNodeInterfaceList in oldNodes)
                {
                    if (dataNode.HasChildren)
                    {
                        ReplaceSubNodesRecursive(dataNode.Children, dataNodeInterfaceList.Children);
                    }

                    dataNodeInterfaceList.OverrideProperties(dataNode);
                }
            }
        }

        /// <summary>
        /// Replaces all sub-nodes of multiple nodes recursively with other sub-nodes.
        /// </summary>
        /// <param name="dataNodes"> The ListDataNodes which children will be replaced.</param>
        private void ReplaceNodesRecursive(IEnumerable<ListDataNode> dataNodes)
        {
            foreach (var dataNode in dataNodes)
            {
                // The list is read again for each data node, so changes from earlier overrides are
                // visible to later ones.
                var interfaceListNodes = ListNodes().ToList();
                var targetNodes = interfaceListNodes.Where(node => node.NodeId == dataNode.NodeId);
                foreach (var targetNode in targetNodes)
                {
                    if (targetNode.HasChildren)
                    {
                        // Children are overridden before the parent, matching child names between
                        // the new node and the existing node.
                        ReplaceSubNodesRecursive(dataNode.Children, targetNode.Children);
                    }

                    targetNode.OverrideProperties(dataNode);
                }
            }
        }

        /// <summary>
        /// Recursive check if a node does not contian an invalid structure aka: struct in struct.
        /// </summary>
        /// <param name="dataNode"> The ListDataNodes to check.</param>
        /// <param name="feedbackArgs"> Feedback passed by reference from the function which called this recursive one.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs HasValidateStructureRecursive(ListDataNode dataNode, ref FeedbackArgs feedbackArgs)
        {
            // Once a failure has been recorded, deeper recursion stops early. The returned value
            // is ignored by the caller, and the shared ref carries the result.
            if (feedbackArgs != null && feedbackArgs.Success == false)
            {
                return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidNode, dataNode);
            }

            foreach (var child in dataNode.Children)
            {
                // Children are checked depth-first before their own checks run, so a failure in a
                // later sibling overwrites the message of an earlier one. The last faulty node
                // named is the one reported.
                HasValidateStructureRecursive(child, ref feedbackArgs);
                foreach (var check in StructureChecks)
                {
                    if (!check(child).Success)
                    {
                        feedbackArgs = new NodeFeedbackArgs(false, "Faulty node: " + child.NodeName, FeedbackMessageCodes.InvalidNode, child);
                    }
                }
            }

            return feedbackArgs;
        }

        /// <summary>
        /// Checks if a node does not contian an invalid structure aka: struct in struct.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or true and returns a SuccessFeedBack.</returns>
        private FeedbackArgs HasValidateStructure(ListDataNode dataNode)
        {
            if (!dataNode.HasChildren)
            {
                return new SuccessFeedback();
            }

            FeedbackArgs feedback = new SuccessFeedback();

            return HasValidateStructureRecursive(dataNode, ref feedback);
        }

        /// <summary>
        /// Recursive check if a child has a valid datatype with all child-nodes.
        /// </summary>
        /// <param name="args"> The ListDataNodes to check.</param>
        /// <returns> Returns true if any child node has an invalid datatype.</returns>
        private bool ArgumentContainerHasInvalidDataType(ListDataNode args)
        {
            foreach (var childNode in args.Children)
            {
                // Descends the whole argument tree, so an invalid type at any depth rejects the
                // method.
                if (ArgumentContainerHasInvalidDataType(childNode) || !childNode.HasValidDataType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if a node can be used as input or output for method arguments.
        /// </summary>
        /// <param name="dataNode"> The ListDataNode to check.</param>
        /// <returns> Returns a FeedbackArgs containing information if the check failed or a SuccessFeedBack.</returns>
        private FeedbackArgs ValidateMethodArguments(ListDataNode dataNode)
        {
            // This also rejects every non-method node, which is why it is only added to Checks for
            // the Method type.
            if (!dataNode.IsMethod || m_InterfaceType != ClientInterfaceListTypes.Types.Method)
            {
                return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidNode, dataNode);
            }

            // A method must hang under an object; a missing ParentNodeId is reported separately.
            if (string.IsNullOrEmpty(dataNode.ParentNodeId))
            {
                return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.MethodWithoutObject, dataNode);
            }

            if (dataNode.HasChildren)
            {
                foreach (var childNode in dataNode.Children)
                {
                    // Because '&&' binds tighter than '||', this reads: null, or neither an input
                    // nor an output argument.
                    if (childNode == null || !childNode.IsInputArgument && !childNode.IsOutputArgument)
                    {
                        return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidNode, dataNode);
                    }

                    // The limit is applied to each input or output container on its own, so up to
                    // 20 inputs and 20 outputs pass, and 21 in either container fails.
                    if (childNode.Children.Count() > MAX_METHOD_ARGUMENET_COUNT)
                    {
                        return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.MaximumMethodArguments, dataNode);
                    }

                    if (ArgumentContainerHasInvalidDataType(childNode))
                    {
                        return new NodeFeedbackArgs(false, "", FeedbackMessageCodes.InvalidMethodArguments, dataNode);
                    }
                }
            }

            return new SuccessFeedback();
        }

        /// <summary>
        /// Checks if a UaNode has data a datatype.
        /// </summary>
        /// <param name="uaModel"> The ModelDictionary for getting the instance of the NodeId</param>
        /// <param name="uaNode"> The UaInstance to check.</param>
        /// <returns> Returns true if the node has a valid datatype.</returns>
        private static bool HasDataType(UaNodeSet uaModel, UaInstance uaNode)
        {
            // A node counts as typed when the model gives a non-empty base data type string for
            // it.
            return string.IsNullOrEmpty(uaModel.LookupBaseDataTypeStr(uaNode)) == false;
        }
        #endregion Private methods
    }
}
