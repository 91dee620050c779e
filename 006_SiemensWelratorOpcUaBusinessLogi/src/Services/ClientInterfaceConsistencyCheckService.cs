/*
 * Checks the nodes of the client interface list currently selected in the list node service
 * against the node database of a client configuration. It records each invalid node with its
 * feedback code in an in-memory, two-level dictionary keyed by configuration id and list id, and
 * it logs a nested feedback message tree. ExecuteConsistencyCheck clears earlier results, builds
 * navigation data, logs the start and path cells, and then runs CompareNodes. CompareNodes
 * recreates the list entry through AddList and classifies each node by id, data type, structure
 * children or method parent and children. ListHasInvalidNodes, LookUpInvalidNode and
 * GetConsistencyCheckStatus read the recorded results back, and ClearInvalidNodes empties them for
 * one list.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Goto;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Results exist only in the private m_InvalidNodeDatabase field, so they last as long as this
    /// service instance and are filled only by ExecuteConsistencyCheck.
    /// </summary>
    class ClientInterfaceConsistencyCheckService : IClientConsistencyCheckService
    {
        private readonly IOpcUaService m_OpcUaService;
        private readonly IWorkingContext m_WorkingContext;
        /// <summary>
        /// Loaded by name through the DLC manager; every message cell of a check is logged through
        /// its DefaultContext.
        /// </summary>
        private readonly IFeedbackService m_FeedbackService;
        /// <summary>
        /// Used only by ClearInvalidNodes, to turn a list's CoreObjectId into the handler whose Id
        /// keys the database.
        /// </summary>
        private readonly IClientInterfaceListHandlerService m_ClientInterfaceListHandlerService;

        // Data structure
        // clientConfigurationObjectId
        // |
        // (list1)listId(consistencyCheckExecuted)
        //     |
        //     (invalid node 1 for list1)nodeId(validateNodeExecuted, hasInvalidNodes, invalidNodeCount)
        private readonly Dictionary<string, Dictionary<string, ConsistencyCheckList>> m_InvalidNodeDatabase = new Dictionary<string, Dictionary<string, ConsistencyCheckList>>();

        /// <summary>
        /// Services are resolved once here; because of the null-conditional chains, a missing
        /// provider, context or service leaves the matching field null instead of throwing.
        /// </summary>
        public ClientInterfaceConsistencyCheckService(IServiceProvider serviceProvider, IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            m_OpcUaService = serviceProvider?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            m_ClientInterfaceListHandlerService = m_OpcUaService?.ServiceFactory.GetService<IClientInterfaceListHandlerService>();
            m_FeedbackService = m_WorkingContext?.DlcManager?.Load("Siemens.Automation.CommonServices.FeedbackService") as IFeedbackService;
        }

        /// <summary>
        /// Works on the list selected in the list node service, not on the passed data node; if no
        /// list is selected, nothing is cleared, logged or recorded.
        /// </summary>
        void IClientConsistencyCheckService.ExecuteConsistencyCheck(string clientConfigurationObjectId, IDataNode dataNode)
        {
            var listNodeService = m_OpcUaService?.ServiceFactory.GetService<IListNodeService>();
            var listHandler = listNodeService?.GetSelectedClientInterfaceListHandler();

            if (listHandler != null)
            {
                // Make sure to first clear all invalid nodes of this list from the "database".
                ClearAllInvalidNodesForList(clientConfigurationObjectId, listHandler.Id);

                var navService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
                // The list's core object gives the names for the logged path and, through
                // GetNavigationInfo, the targets for the Go To command.
                var listCoreObject = navService?.LookupCoreObject(listHandler.CoreObjectId);
                // Every list node must be a ListDataNode, or the Cast throws while ToList
                // enumerates it.
                var nodes = listHandler?.GetListNodes().ToList().Cast<ListDataNode>().ToList();


                // One navigation data object serves all nodes of this run; LogFeedbackMessage
                // replaces its CommandArguments for each invalid node before building a navigator
                // from it.
                var navData = GetNavigationInfo(listHandler);

                // The start cell is the root of the message tree; the path cells nest beneath it,
                // and every invalid-node message hangs under the deepest path cell returned here.
                IMessageCell startCell = LogConsistencyStart();
                IMessageCell listCell = LogConsistencyCheckPath(listCoreObject, startCell);

                // CompareNodes always adds the entry for this configuration and list through
                // AddList, so the dictionary lookup that follows cannot miss.
                CompareNodes(listHandler.Id, nodes, clientConfigurationObjectId, navData, listCell);

                // Log the warning or completed message
                var invalidNodesCount = m_InvalidNodeDatabase[clientConfigurationObjectId][listHandler.Id].InvalidNodeCount;
                // For example, 3 invalid nodes select the warnings message, and 0 select the plain
                // completed message; both get the parameters "0" and the count.
                var feedbackMessage = (invalidNodesCount > 0) ? "ClientInterface_ConsistencyCheck_CompletedWarnings" : "ClientInterface_ConsistencyCheck_Completed";

                m_FeedbackService.DefaultContext.Log(
                    "Welrator.OpcUa.Feedback",
                    feedbackMessage,
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { "0", invalidNodesCount }));
            }
        }

        /// <summary>
        /// Empties the list's recorded invalid nodes and marks it as not checked, but keeps the
        /// list entry; unknown configurations or lists are left alone.
        /// </summary>
        void IClientConsistencyCheckService.ClearInvalidNodes(string configObjectId, IInterfaceListHandler list)
        {
            if (list == null)
            {
                return;
            }

            // Sometimes the [list] object does not have a CoreObjectId which is used to obtain the ClientInterfaceListHandler.
            // Happens when Ctrl+DEL in the Plc Client List and then [Undo] via EDIT menu from the main toolbar.
            var listHandler = m_ClientInterfaceListHandlerService.GetClientInterfaceListHandler(list.CoreObjectId);

            // If the handler service cannot resolve the list's CoreObjectId, listHandler is null
            // and there is nothing to clear.
            if (listHandler == null)
            {
                return;
            }

            ClearAllInvalidNodesForList(configObjectId, listHandler.Id);
        }

        /// <summary>
        /// Reports whether the list has recorded invalid nodes, and through the out parameter
        /// whether a check has run for it; both stay false when no entry exists.
        /// </summary>
        bool IClientConsistencyCheckService.ListHasInvalidNodes(string clientConfigurationObjectId, string listId, out bool consistencyCheckExecuted)
        {
            consistencyCheckExecuted = false;

            if ((m_InvalidNodeDatabase.Count == 0) || (listId == null))
            {
                return false;
            }

            if (m_InvalidNodeDatabase.ContainsKey(clientConfigurationObjectId) && m_InvalidNodeDatabase[clientConfigurationObjectId].ContainsKey(listId))
            {
                // After ClearInvalidNodes this is false even though the entry remains, until the
                // next check runs AddList again.
                consistencyCheckExecuted = m_InvalidNodeDatabase[clientConfigurationObjectId][listId].ConsistencyCheckExecuted;
                return m_InvalidNodeDatabase[clientConfigurationObjectId][listId].HasInvalidNodes;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the node id is recorded as invalid for the list, and gives its feedback
        /// code through status; status stays None on every early return.
        /// </summary>
        bool IClientConsistencyCheckService.LookUpInvalidNode(string clientConfigurationObjectId, string listId, string invalidNodeId, out FeedbackMessageCodes status)
        {
            status = FeedbackMessageCodes.None;

            if ((m_InvalidNodeDatabase.Count == 0) || (listId == null) || (invalidNodeId == null) || !m_InvalidNodeDatabase.ContainsKey(clientConfigurationObjectId))
            {
                return false;
            }

            if (m_InvalidNodeDatabase[clientConfigurationObjectId].ContainsKey(listId))
            {
                var containsNode = m_InvalidNodeDatabase[clientConfigurationObjectId][listId].LookUpInvalidNode(invalidNodeId);
                // Status is read even when containsNode is false, in which case the list returns
                // None.
                status = m_InvalidNodeDatabase[clientConfigurationObjectId][listId].Status(invalidNodeId);
                return containsNode;
            }

            return false;
        }

        /// <summary>
        /// Always looks in the currently selected list; if none is selected, listId is null, the
        /// lookup returns false and the result is None.
        /// </summary>
        FeedbackMessageCodes IClientConsistencyCheckService.GetConsistencyCheckStatus(ListDataNode listNode, string configurationObjectId)
        {
            var status = FeedbackMessageCodes.None;

            var listHandler = m_OpcUaService?.ServiceFactory.GetService<IListNodeService>()?.GetSelectedClientInterfaceListHandler();
            var listId = listHandler?.Id;

            ((IClientConsistencyCheckService)this).LookUpInvalidNode(configurationObjectId, listId, listNode.NodeId, out status);

            return status;
        }

        /// <summary>
        /// Returns the root cell of the message tree that a check run builds.
        /// </summary>
        private IMessageCell LogConsistencyStart()
        {
            IMessageCell startCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_Started",
                    DisplayStrategy.TextMessage);

            return startCell;
        }

        /// <summary>
        /// Logs a chain of five cells, each nested under the previous one: target name, OPC UA
        /// communication text, client interfaces text, the list's grandparent name and the list
        /// name; it returns the deepest cell.
        /// </summary>
        private IMessageCell LogConsistencyCheckPath(ICoreObject listCoreObject, IMessageCell startCell)
        {
            // GetTargetName yields an empty string when the core object or its target is missing,
            // so the cell is still logged.
            IMessageCell listCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_DynamicMessage",
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { GetTargetName(listCoreObject) }),
                    parentCell: startCell);

            listCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_DynamicMessage",
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { new MultiLanguageString("ClientInterface_ConsistencyCheck_OPCUACommunication", typeof(Resources.Feedback)) }),
                    parentCell: listCell);

            listCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_DynamicMessage",
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { new MultiLanguageString("ClientInterface_ConsistencyCheck_ClientInterfaces", typeof(Resources.Feedback)) }),
                    parentCell: listCell);

            listCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_DynamicMessage",
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { GetClientInterfaceName(listCoreObject) }),
                    parentCell: listCell);

            listCell = m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                    "ClientInterface_ConsistencyCheck_DynamicMessage",
                    DisplayStrategy.TextMessage,
                    new MessageCellParameters(null, new object[] { listCoreObject?.GetName() }),
                    parentCell: listCell);

            return listCell;
        }

        /// <summary>
        /// Builds the Go To command data that lets a feedback message open the list; the command
        /// objects are the list's grandparent followed by the list core object.
        /// </summary>
        private StandardLocationNavigatorData GetNavigationInfo(IInterfaceListHandler listHandler)
        {
            var navService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
            // If the list's core object cannot be found, both command objects end up null.
            var listCoreObject = navService?.LookupCoreObject(listHandler.CoreObjectId);

            var parent = listCoreObject?.GetParent(); // this is the "Properties"-child-of-a-client-configuration
            var grandparent = parent?.GetParent(); // this is the client-configuration

            return new StandardLocationNavigatorData()
            {
                CommandId = "OpcUaClientEditor.GoToList",
                // The Command objects much be set to the "List core object". "Properties" is the node in the navigation tree
                CommandObjects = new System.Collections.ArrayList { grandparent, listCoreObject }
            };
        }

        private static ILocationNavigator CreateNavigationData(StandardLocationNavigatorData navData)
        {
            return StandardLocationNavigator.Create(navData) ?? null;
        }

        /// <summary>
        /// Stores the node's id under "ErrorNode" in the shared navigation data, so the navigator
        /// created next points at this node, then logs one message under the parent cell.
        /// </summary>
        private void LogFeedbackMessage(StandardLocationNavigatorData navData, IMessageCell parentMessageCell, ListDataNode node, FeedbackMessageCodes messageType)
        {
            NameObjectCollection args = new NameObjectCollection();
            args.Add("ErrorNode", node.NodeId);
            navData.CommandArguments = args;

            var locationNavigator = CreateNavigationData(navData);

            // Only the four consistency-check codes log anything; any other code leaves the
            // navigator unused and logs nothing.
            switch (messageType)
            {
                case FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidNodeId:
                    m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                        "ClientInterface_ConsistencyCheck_InvalidNodeId",
                        DisplayStrategy.TextMessage,
                        new MessageCellParameters(locationNavigator, new object[] { node.NodeName }),
                        parentCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidDataType:
                    // The data type message is the only one that also passes the node's NodeType
                    // as a parameter.
                    m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                        "ClientInterface_ConsistencyCheck_InvalidDataType",
                        DisplayStrategy.TextMessage,
                        new MessageCellParameters(locationNavigator, new object[] { node.NodeName, node.NodeType }),
                        parentCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidStructure:
                    m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                        "ClientInterface_ConsistencyCheck_InvalidStructure",
                        DisplayStrategy.TextMessage,
                        new MessageCellParameters(locationNavigator, new object[] { node.NodeName }),
                        parentCell: parentMessageCell);
                    break;
                case FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidMethod:
                    m_FeedbackService.DefaultContext.Log("Welrator.OpcUa.Feedback",
                        "ClientInterface_ConsistencyCheck_InvalidMethod",
                        DisplayStrategy.TextMessage,
                        new MessageCellParameters(locationNavigator, new object[] { node.NodeName }),
                        parentCell: parentMessageCell);
                    break;
            }
        }

        /// <summary>
        /// Returns the name of the list's target object, or an empty string if the object or target
        /// is missing.
        /// </summary>
        private static string GetTargetName(ICoreObject listCoreObject)
        {
            var targetTypeInstance = listCoreObject?.GetTarget(); // TargetStringTypeInstance object
            return targetTypeInstance?.GetName() ?? "";
        }

        /// <summary>
        /// Goes up two levels to the same grandparent object that GetNavigationInfo puts first in
        /// its command objects; missing links give an empty string.
        /// </summary>
        private static string GetClientInterfaceName(ICoreObject listCoreObject)
        {
            var clientInterface = listCoreObject?.GetParent()?.GetParent();
            return clientInterface?.GetName() ?? "";
        }

        /// <summary>
        /// For each list node the checks run in a fixed order: id, data type, then structure or
        /// method children. The first failing check records one code and logs one message, and the
        /// node is skipped after that. Nodes that pass the id and type checks and are neither
        /// structures nor methods count as valid.
        /// </summary>
        private void CompareNodes(string listId, List<ListDataNode> listDataNodes, string clientConfigurationObjectId, StandardLocationNavigatorData navData, IMessageCell parentMessageCell)
        {
            // Recreates the list entry, which drops results of any earlier run and sets
            // ConsistencyCheckExecuted.
            AddList(clientConfigurationObjectId, listId);

            foreach (var listDataNode in listDataNodes)
            {
                UaDataNode validNode;
                // Besides the yes or no answer, this yields the matching database node that the
                // type and child checks compare against.
                if (!CompareNodeId(listDataNode, clientConfigurationObjectId, out validNode))
                {
                    AddInvalidNode(clientConfigurationObjectId, listId, listDataNode.NodeId, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidNodeId);
                    LogFeedbackMessage(navData, parentMessageCell, listDataNode, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidNodeId);
                    continue;
                }

                if (!CompareDataType(validNode, listDataNode))
                {
                    AddInvalidNode(clientConfigurationObjectId, listId, listDataNode.NodeId, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidDataType);
                    LogFeedbackMessage(navData, parentMessageCell, listDataNode, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidDataType);
                    continue;
                }

                var uaInstance = (UaInstance)validNode?.UaInstance;

                if (uaInstance is null)
                {
                    // Skips only this entry; later entries in the list are still checked.
                    continue;
                }

                // Converting the database node gives a ListDataNode tree, so both sides can be
                // flattened and compared with the same helpers.
                var convertedListDataNode = NodeFactory.ConvertToListDataNode(validNode);

                bool isValid = true;

                if (IsStructure(uaInstance))
                {
                    List<ListDataNode> listDataNodeChildren = new List<ListDataNode>();
                    List<ListDataNode> interfaceNodeChildren = new List<ListDataNode>();
                    // Both trees are flattened depth-first with parents before children, so the
                    // comparison depends on child order as well as on names and types.
                    listDataNodeChildren = GetAllListNodeChildren(listDataNode, listDataNodeChildren);
                    interfaceNodeChildren = GetAllListNodeChildren(convertedListDataNode, interfaceNodeChildren);

                    isValid = VerifyChildrenAreTheSame(listDataNodeChildren, interfaceNodeChildren);

                    if (!isValid)
                    {
                        AddInvalidNode(clientConfigurationObjectId, listId, listDataNode.NodeId, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidStructure);
                        LogFeedbackMessage(navData, parentMessageCell, listDataNode, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidStructure);
                    }

                    continue;
                }
                else if (IsMethod(uaInstance))
                {
                    List<ListDataNode> listDataNodeChildren = new List<ListDataNode>();
                    List<ListDataNode> interfaceNodeChildren = new List<ListDataNode>();
                    listDataNodeChildren = GetAllListNodeChildren(listDataNode, listDataNodeChildren);
                    interfaceNodeChildren = GetAllListNodeChildren(convertedListDataNode, interfaceNodeChildren);

                    // The parent check runs first; children are compared only when the parents
                    // match, and either failure is recorded as an invalid method.
                    if (!VerifyParentObjectsAreTheSame(convertedListDataNode, listDataNode))
                    {
                        isValid = false;
                    }
                    else if (!VerifyChildrenAreTheSame(listDataNodeChildren, interfaceNodeChildren))
                    {
                        isValid = false;
                    }

                    if (!isValid)
                    {
                        AddInvalidNode(clientConfigurationObjectId, listId, listDataNode.NodeId, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidMethod);
                        LogFeedbackMessage(navData, parentMessageCell, listDataNode, FeedbackMessageCodes.ClientInterfaceConsistencyCheckInvalidMethod);
                    }
                }
            }
        }

        /// <summary>
        /// Methods are looked up as children of their parent node. Other nodes are looked up
        /// directly by id. The optional service parameter replaces the one from the service
        /// factory.
        /// </summary>
        public bool CompareNodeId(ListDataNode listDataNode, string clientConfigurationObjectId, out UaDataNode validNode, INodeDatabaseService nodeDatabaseService = null)
        {
            validNode = null;

            if (nodeDatabaseService == null)
            {
                nodeDatabaseService = m_OpcUaService?.ServiceFactory?.GetService<INodeDatabaseService>();
            }

            if (listDataNode.IsMethod)
            {
                // If the parent node is missing or has no children, the method counts as invalid
                // without a direct lookup.
                var node = nodeDatabaseService?.LookupNode(listDataNode.ParentNodeId, clientConfigurationObjectId);

                if (node is null)
                {
                    return false;
                }

                if (!node.HasChildren)
                {
                    return false;
                }

                foreach (var child in node.Children)
                {
                    if (child.NodeId == listDataNode.NodeId)
                    {
                        validNode = child;
                        return true;
                    }
                }
            }

            // Reached for non-method nodes, and for methods whose parent has children but none
            // with the same NodeId; those methods then get a direct lookup by their own id.
            validNode = nodeDatabaseService?.LookupNode(listDataNode.NodeId, clientConfigurationObjectId);
            return validNode != null;
        }

        public bool CompareDataType(UaDataNode uaDataNode, ListDataNode listDataNode)
        {
            // Case-insensitive comparison, so "Int32" and "int32" count as equal; a null
            // WelratorNodeTypeStr throws.
            return uaDataNode.WelratorNodeTypeStr.Equals(listDataNode.NodeType, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// True only for a variable whose instance is a UaVariable with IsStructure set; null or
        /// non-variable instances give false.
        /// </summary>
        public bool IsStructure(UaInstance uaInstance)
        {
            if (uaInstance != null && uaInstance.IsVariable)
            {
                var uaVar = uaInstance as UaVariable;

                if (uaVar != null && uaVar.IsStructure)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsMethod(UaInstance uaInstance)
        {
            if (uaInstance != null && uaInstance.IsMethod)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Appends every descendant of node to childNodes, parents before their children, and
        /// returns the same list; node itself is not included. For example, A with children B
        /// (child C) and D yields B, C, D.
        /// </summary>
        public List<ListDataNode> GetAllListNodeChildren(ListDataNode node, List<ListDataNode> childNodes)
        {
            foreach (var child in node.Children.ToList())
            {
                childNodes.Add(child);

                if (child.HasChildren)
                {
                    GetAllListNodeChildren(child, childNodes);
                }
            }
            return childNodes;
        }

        /// <summary>
        /// Compares position by position; names and types must match exactly with ordinal,
        /// case-sensitive string equality. This is unlike CompareDataType, which ignores case.
        /// Lists of different lengths fail at once, and a null entry equals only another null
        /// entry.
        /// </summary>
        public bool VerifyChildrenAreTheSame(List<ListDataNode> listNodeChildren, List<ListDataNode> interfaceNodeChildren)
        {
            if (listNodeChildren.Count != interfaceNodeChildren.Count)
            {
                return false;
            }

            for (var index = 0; index < listNodeChildren.Count; index++)
            {
                if ((listNodeChildren[index]?.NodeName != interfaceNodeChildren[index]?.NodeName)
                    || (listNodeChildren[index]?.NodeType != interfaceNodeChildren[index]?.NodeType))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Ordinal string equality of ParentNodeId; two null parent ids also count as the same.
        /// </summary>
        public bool VerifyParentObjectsAreTheSame(ListDataNode methodNode, ListDataNode listDataNode)
        {
            return methodNode.ParentNodeId == listDataNode.ParentNodeId;
        }

        /// <summary>
        /// Add a new list to communication. [Resets ConsistencyCheckExecuted]
        /// </summary>
        /// <param name="clientConfigurationObjectId"></param>
        /// <param name="listId"></param>
        private void AddList(string clientConfigurationObjectId, string listId)
        {
            if (m_InvalidNodeDatabase.ContainsKey(clientConfigurationObjectId))
            {
                // Replacing the entry instead of clearing it gives the run a fresh
                // ConsistencyCheckList with no invalid nodes.
                if (m_InvalidNodeDatabase[clientConfigurationObjectId].ContainsKey(listId))
                {
                    // Remove previously added list, if there is one
                    m_InvalidNodeDatabase[clientConfigurationObjectId].Remove(listId);
                }

                ConsistencyCheckList consistencyCheckList = new ConsistencyCheckList(listId);
                consistencyCheckList.ConsistencyCheckExecuted = true;
                m_InvalidNodeDatabase[clientConfigurationObjectId].Add(listId, consistencyCheckList);
                return;
            }

            // First list for this configuration: the inner dictionary is created before the list
            // entry is added.
            m_InvalidNodeDatabase.Add(clientConfigurationObjectId, new Dictionary<string, ConsistencyCheckList>());
            ConsistencyCheckList consistencyCheckList2 = new ConsistencyCheckList(listId);
            consistencyCheckList2.ConsistencyCheckExecuted = true;
            m_InvalidNodeDatabase[clientConfigurationObjectId].Add(listId, consistencyCheckList2);
        }

        /// <summary>
        /// Does nothing when the configuration or list has no entry, so AddList must run first;
        /// CompareNodes keeps that order.
        /// </summary>
        private void AddInvalidNode(string clientConfigurationObjectId, string listId, string invalidNodeId, FeedbackMessageCodes messageCode)
        {
            if (m_InvalidNodeDatabase.ContainsKey(clientConfigurationObjectId))
            {
                if (m_InvalidNodeDatabase[clientConfigurationObjectId].ContainsKey(listId))
                {
                    m_InvalidNodeDatabase[clientConfigurationObjectId][listId].AddInvalidNode(invalidNodeId, messageCode);
                }
            }
        }

        /// <summary>
        /// Keeps the list entry but empties it and marks it unchecked, so ListHasInvalidNodes then
        /// reports false for both results.
        /// </summary>
        private void ClearAllInvalidNodesForList(string clientConfigurationObjectId, string listId)
        {
            if (!m_InvalidNodeDatabase.ContainsKey(clientConfigurationObjectId))
            {
                return;
            }

            if (m_InvalidNodeDatabase[clientConfigurationObjectId].ContainsKey(listId))
            {
                m_InvalidNodeDatabase[clientConfigurationObjectId][listId].ClearInvalidNodes();
                m_InvalidNodeDatabase[clientConfigurationObjectId][listId].ConsistencyCheckExecuted = false;
            }
        }
    }
}
