/*
 * Manages OPC UA client interface lists of three kinds: read, write and method. It validates
 * dropped or selected nodes against a list's rules, creates the backing core list and its handler,
 * and fills the handler up to a per-list node limit. All members share one handler factory. That
 * factory is built in the constructor over the configuration's data handler and is used to look up
 * handlers by interface id or core id, resolve list types and check for duplicate names. Where a
 * user decision or a problem arises, feedback codes go to the feedback displayer service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.HelperService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    ///     Handle operations on ClientInterfaceList nodes
    /// </summary>
    internal abstract class ListNodeServiceBase
    {
        /// <summary>
        /// One cap shared by read, write and method lists; DoesAdditionExceedNodeLimit compares
        /// existing plus proposed node counts against it.
        /// </summary>
        private const int MAX_NODES_PER_LIST = 300;
        protected readonly IServiceFactory m_ServiceFactory;
        protected readonly string m_ConfigurationObjectId;
        protected readonly ICoreObjectCreatorService m_CoreObjectCreatorService;
        protected readonly ITreeNodeHandlerService m_TreeNodeHandlerService;
        protected readonly IClientInterfaceListHandlerFactory m_ClientInterfaceListHandlerFactory;
        protected readonly IClientConfigurationDataHandler m_ClientConfigurationDataHandler;
        protected readonly IRenamingService m_RenamingService;
        protected readonly IFeedbackDisplayerService m_FeedbackDisplayerService;
        protected readonly INodeSelectionProviderService m_NodeSelectionProviderService;
        protected readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        protected readonly IOpcUaClientInterfaceNotificationService m_ClientInterfaceNotificationService;
        protected readonly IOpcUaService m_OpcUaService;
        protected readonly ICoreObject m_ControllerTarget;
        protected readonly IOpcUaFeatureService m_FeatureService;

        /// <summary>
        /// Each list kind exposes its own limit through a getter-only property initialised from the
        /// shared cap, so DoesAdditionExceedNodeLimit reads the limit per kind rather than the
        /// constant directly.
        /// </summary>
        protected int MaxNumberOfNodesForReadList { get; } = MAX_NODES_PER_LIST;
        protected int MaxNumberOfNodesForWriteList { get; } = MAX_NODES_PER_LIST;
        protected int MaxNumberOfNodesForMethodList { get; } = MAX_NODES_PER_LIST;

        /// <summary>
        /// Wires every service from the OPC UA service's factory and the configuration id. Most
        /// members depend on these fields being set.
        /// </summary>
        protected ListNodeServiceBase(string configurationObjectId, IOpcUaService opcUaService)
        {
            // A null service leaves every field at its default and the instance unconfigured.
            if (opcUaService == null)
            {
                return;
            }

            // A null or empty configuration id likewise returns before any field is assigned.
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return;
            }

            m_ConfigurationObjectId = configurationObjectId;
            m_OpcUaService = opcUaService;
            m_ServiceFactory = opcUaService.ServiceFactory;
            m_FeedbackDisplayerService = m_ServiceFactory.GetService<IFeedbackDisplayerService>();
            m_CoreObjectCreatorService = new CoreObjectCreatorService(opcUaService);
            m_TreeNodeHandlerService = m_ServiceFactory.GetService<ITreeNodeHandlerService>();
            // The `as` cast yields null when the found data handler is not a client configuration
            // handler; StoreClientInterfaceListInCoreObject tolerates that through its
            // null-conditional call.
            m_ClientConfigurationDataHandler = opcUaService.FindDataHandler(configurationObjectId) as
                IClientConfigurationDataHandler;
            // Every later lookup goes through this factory: type resolution, handler lookup by
            // interface id or core id, handler creation and the name-clash check.
            m_ClientInterfaceListHandlerFactory =
                new ClientInterfaceListHandlerFactory(m_ClientConfigurationDataHandler, m_ServiceFactory);
            m_RenamingService = m_ServiceFactory.GetService<IRenamingService>();
            m_NodeSelectionProviderService = m_ServiceFactory.GetService<INodeSelectionProviderService>();
            m_ObjectFrameNavigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();
            m_ClientInterfaceNotificationService = m_ServiceFactory.GetService<IOpcUaClientInterfaceNotificationService>();

            // The controller target is null when the navigation service is missing or the
            // configuration object cannot be found; NotSupported passes it to the feature check.
            m_ControllerTarget = m_ObjectFrameNavigationService?.LookupCoreObject(m_ConfigurationObjectId)?.GetTarget();
            m_FeatureService = m_OpcUaService.ServiceFactory.GetService<IOpcUaFeatureService>();
        }

        /// <summary>
        /// True only for the three list-creation placeholder node types; null and any other object
        /// give false.
        /// </summary>
        public static bool IsCreationNode(object data)
        {
            if (data == null)
            {
                return false;
            }

            if (data is ReadListCreationNode)
            {
                return true;
            }

            if (data is WriteListCreationNode)
            {
                return true;
            }

            if (data is MethodListCreationNode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves the handler of the currently selected client interface; gives null when no
        /// selection service exists or the id is unknown to the factory.
        /// </summary>
        public IInterfaceListHandler GetSelectedClientInterfaceListHandler()
        {
            var id = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();
            return FindClientInterfaceListHandler(id);
        }

        /// <summary>
        /// Resolves the list kind of the current selection through the factory, so an unknown id
        /// gives whatever type the factory reports for it.
        /// </summary>
        public ClientInterfaceListTypes.Types CurrentInterfaceListType()
        {
            var id = m_NodeSelectionProviderService?.GetSelectedClientInterfaceId();
            return GetInterfaceType(id);
        }

        /// <summary>
        /// Creates the core object backing a new list of the given kind under this configuration;
        /// None or any other value, and a missing creator service, give null.
        /// </summary>
        protected ICoreObject CreateCoreList(ClientInterfaceListTypes.Types type)
        {
            if (m_CoreObjectCreatorService == null)
            {
                return null;
            }

            switch (type)
            {
                case ClientInterfaceListTypes.Types.Write:
                    return m_CoreObjectCreatorService.CreateCoreWriteList(m_ConfigurationObjectId);
                case ClientInterfaceListTypes.Types.Read:
                    return m_CoreObjectCreatorService.CreateCoreReadList(m_ConfigurationObjectId);
                case ClientInterfaceListTypes.Types.Method:
                    return m_CoreObjectCreatorService.CreateCoreMethodList(m_ConfigurationObjectId);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Filters nodes for a new list. Read and write lists share one rule set and method lists
        /// use another; any other type returns null.
        /// </summary>
        protected List<ListDataNode> EvaluateValidNodes(
            ClientInterfaceListTypes.Types interfaceType,
            IInterfaceListHandler interfaceHandler,
            IEnumerable<ListDataNode> nodes)
        {
            var allNodes = nodes;
            var validator = new NodeValidator(interfaceType, interfaceHandler);
            switch (interfaceType)
            {
                case ClientInterfaceListTypes.Types.Read:
                case ClientInterfaceListTypes.Types.Write:
                    return validator.FilterValidNodesForANewReadWriteList(allNodes);
                case ClientInterfaceListTypes.Types.Method:
                    return validator.FilterValidNodesForANewMethodList(allNodes);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Same filtering for raw UA nodes, which are first converted to list nodes.
        /// </summary>
        protected List<ListDataNode> EvaluateValidNodes(
            ClientInterfaceListTypes.Types interfaceType,
            IInterfaceListHandler interfaceHandler,
            IEnumerable<UaDataNode> nodes)
        {
            // The conversion is materialised once, so the validator sees a fixed list and does not
            // re-run the conversion.
            var allNodes = nodes.Select(NodeFactory.ConvertToListDataNode).ToList();
            var validator = new NodeValidator(interfaceType, interfaceHandler);
            switch (interfaceType)
            {
                case ClientInterfaceListTypes.Types.Read:
                case ClientInterfaceListTypes.Types.Write:
                    return validator.FilterValidNodesForANewReadWriteList(allNodes);
                case ClientInterfaceListTypes.Types.Method:
                    return validator.FilterValidNodesForANewMethodList(allNodes);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a new list from dropped list nodes. It resolves the list kind, validates the
        /// nodes, creates the core list and its handler, checks the node limit, appends the nodes
        /// from startIndex onwards, then renames the list. Any failed step returns null. Null or
        /// empty nodes, and a null folder, stop before anything is created.
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler(
            IReadOnlyCollection<ListDataNode> nodes,
            int startIndex,
            ITreeNode folder,
            string nodeName,
            string clientInterfaceId)
        {
            if (nodes == null)
            {
                return null;
            }

            if (nodes.Count == 0)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            // When the interface id is unknown to the factory, the target folder's interface type
            // decides the list kind. In that case a missing existing handler is tolerated, and
            // validation runs with a null handler.
            var folderProvidesInterfaceListType = false;
            var interfaceType = GetInterfaceType(clientInterfaceId);
            if (interfaceType == ClientInterfaceListTypes.Types.None)
            {
                folderProvidesInterfaceListType = TryGetInterfaceTypeFromFolder(folder, out interfaceType);
            }

            var tempHandler = FindClientInterfaceListHandler(clientInterfaceId);
            if (tempHandler == null && !folderProvidesInterfaceListType)
            {
                return null;
            }

            // Validation runs before the core list is created, so an all-invalid drop shows
            // feedback and leaves nothing behind.
            var validNodes = EvaluateValidNodes(interfaceType, tempHandler, nodes);
            if (validNodes.Count == 0)
            {
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            var coreList = CreateCoreList(interfaceType);
            if (coreList == null)
            {
                return null;
            }

            var coreListName = coreList.GetName();
            var coreObjectId = coreList.Id.ToString();

            // The new handler is keyed by the freshly created core object's id and starts with the
            // core list's generated name.
            var interfaceHandler = CreateInterfaceListHandler(interfaceType, coreObjectId, coreListName);
            if (interfaceHandler == null)
            {
                return null;
            }

            // The whole batch is rejected, with feedback, if it would push the new handler past
            // the limit. No node is added partially.
            if (DoesAdditionExceedNodeLimit(interfaceHandler, ClientInterfaceListTypes.Types.Write, validNodes.Count))
            {
                return null;
            }

            // Nodes take consecutive positions: with startIndex 4 and three valid nodes they are
            // added at 4, 5 and 6.
            foreach (var listDataNode in validNodes)
            {
                interfaceHandler.AddNode(listDataNode, startIndex);
                ++startIndex;
            }

            // Renaming happens last, after the handler holds its nodes, and applies nodeName to
            // both the core list and the handler.
            m_RenamingService.RenameListAndHandler(coreList, interfaceHandler, nodeName);

            return interfaceHandler;
        }

        /// <summary>
        /// Same creation flow for raw UA nodes. Here the list kind comes only from the interface
        /// id, and an existing handler for that id is required; there is no folder fallback.
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler(
            IReadOnlyCollection<UaDataNode> nodes,
            int startIndex,
            ITreeNode folder,
            string nodeName,
            string clientInterfaceId)
        {
            if (nodes == null)
            {
                return null;
            }

            if (nodes.Count == 0)
            {
                return null;
            }

            if (folder == null)
            {
                return null;
            }

            var interfaceType = GetInterfaceType(clientInterfaceId);
            var tempHandler = FindClientInterfaceListHandler(clientInterfaceId);
            if (tempHandler == null)
            {
                return null;
            }

            var validNodes = EvaluateValidNodes(interfaceType, tempHandler, nodes);
            if (validNodes.Count == 0)
            {
                ShowFeedback(FeedbackMessageCodes.NoValidNodesFoundForListType);
                return null;
            }

            var coreList = CreateCoreList(interfaceType);
            if (coreList == null)
            {
                return null;
            }

            var coreListName = coreList.GetName();
            var coreObjectId = coreList.Id.ToString();

            var interfaceHandler = CreateInterfaceListHandler(interfaceType, coreObjectId, coreListName);
            if (interfaceHandler == null)
            {
                return null;
            }

            if (DoesAdditionExceedNodeLimit(interfaceHandler, ClientInterfaceListTypes.Types.Write, validNodes.Count))
            {
                return null;
            }

            foreach (var listDataNode in validNodes)
            {
                interfaceHandler.AddNode(listDataNode, startIndex);
                ++startIndex;
            }

            m_RenamingService.RenameListAndHandler(coreList, interfaceHandler, nodeName);

            return interfaceHandler;
        }

        /// <summary>
        /// Thin delegation to the factory, which pairs the handler with the core object id and
        /// display name.
        /// </summary>
        protected IInterfaceListHandler CreateInterfaceListHandler(
            ClientInterfaceListTypes.Types type,
            string coreObjectId,
            string name)
        {
            return m_ClientInterfaceListHandlerFactory.CreateInterfaceListHandler(type, coreObjectId, name);
        }

        /// <summary>
        /// Returns true, and shows the kind-specific limit feedback, when the current element count
        /// plus the proposed addition exceeds the kind's limit. Example: 295 existing plus 10
        /// proposed is 305, which is over 300, so the result is true. Equal to the limit passes.
        /// </summary>
        protected bool DoesAdditionExceedNodeLimit(
            IInterfaceListHandler listHandler,
            ClientInterfaceListTypes.Types listType,
            int proposedAddition)
        {
            var maxNodes = MAX_NODES_PER_LIST;
            var feedback = FeedbackMessageCodes.None;

            // A kind outside the three keeps the shared cap and the None feedback code.
            switch (listType)
            {
                case ClientInterfaceListTypes.Types.Read:
                    maxNodes = MaxNumberOfNodesForReadList;
                    feedback = FeedbackMessageCodes.MaxNumberOfNodesReadList;
                    break;
                case ClientInterfaceListTypes.Types.Write:
                    maxNodes = MaxNumberOfNodesForWriteList;
                    feedback = FeedbackMessageCodes.MaxNumberOfNodesWriteList;
                    break;
                case ClientInterfaceListTypes.Types.Method:
                    maxNodes = MaxNumberOfNodesForMethodList;
                    feedback = FeedbackMessageCodes.MaxNumberOfNodesMethodList;
                    break;
            }

            var result = listHandler.NumberOfElements() + proposedAddition > maxNodes;
            if (result)
            {
                ShowFeedback(feedback);
            }

            return result;
        }

        /// <summary>
        /// Passed as the name-clash delegate into new list nodes. It is false when the factory is
        /// missing, and otherwise asks the factory whether another handler already uses the name.
        /// </summary>
        protected bool CheckOnInterfaceWithSameNameExists(
            string clientInterfaceName,
            IInterfaceListHandler handler)
        {
            var factory = m_ClientInterfaceListHandlerFactory;
            return factory != null && factory.ContainsHandlerWithSameName(clientInterfaceName, handler);
        }

        protected ClientInterfaceListTypes.Types GetInterfaceType(string id)
        {
            return m_ClientInterfaceListHandlerFactory.GetInterfaceType(id);
        }

        /// <summary>
        /// Maps the folder's interface to a list kind, checking read, then write, then method; any
        /// other folder gives None and false.
        /// </summary>
        protected bool TryGetInterfaceTypeFromFolder(
            ITreeNode folder,
            out ClientInterfaceListTypes.Types type)
        {
            if (folder is IReadListFolder)
            {
                type = ClientInterfaceListTypes.Types.Read;
                return true;
            }

            if (folder is IWriteListFolder)
            {
                type = ClientInterfaceListTypes.Types.Write;
                return true;
            }

            if (folder is IMethodListFolder)
            {
                type = ClientInterfaceListTypes.Types.Method;
                return true;
            }

            type = ClientInterfaceListTypes.Types.None;
            return false;
        }

        /// <summary>
        /// Returns the message cell so callers can read the user's confirmation; with no displayer
        /// service it returns null.
        /// </summary>
        protected IMessageCell ShowFeedback(FeedbackMessageCodes messageCode)
        {
            return m_FeedbackDisplayerService?.ShowFeedback(messageCode);
        }

        /// <summary>
        /// Used for object drops, where no dialog appears. Valid nodes are filtered, reduced to
        /// unique entries and given unified display names, with no confirmation and no handler
        /// update.
        /// </summary>
        protected List<ListDataNode> FilterValidNodesCreateUniqueNodesAndReplaceExistingNodesSilent(
            IInterfaceListHandler interfaceHandler,
            ClientInterfaceListTypes.Types interfaceType,
            IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            var nodeValidator = new NodeValidator(interfaceType, interfaceHandler);
            var uniqueNodes = NodeValidator.CalcUniqueNodeList(nodeValidator.FilterValidNodes(listDataNodes));
            // Reuses the sequence when it already is an array, avoiding a second enumeration
            // before the display names are unified in place.
            var listDataNodeList = uniqueNodes as ListDataNode[] ?? uniqueNodes.ToArray();
            nodeValidator.UnifiyDisplayNames(listDataNodeList);

            return listDataNodeList.ToList();
        }

        /// <summary>
        /// Used for non-object drops. Nodes not qualified for drag-and-drop give feedback and null.
        /// Fully valid nodes come back unique and with unified names. Otherwise feedback is shown,
        /// and only a duplicate-node-id message that the user answers with Respond leads to
        /// replacing nodes.
        /// </summary>
        protected List<ListDataNode> FilterValidNodesAndCreateUniqueNodes(
            IInterfaceListHandler interfaceHandler,
            ClientInterfaceListTypes.Types interfaceType,
            IReadOnlyCollection<ListDataNode> listDataNodes,
            string clientInterfaceId,
            IGuiUpdater guiUpdater)
        {
            var nodeValidator = new NodeValidator(interfaceType, interfaceHandler);

            if (!nodeValidator.IsQualifiedForDragDrop(listDataNodes, out var validOptions))
            {
                ShowFeedback(validOptions.MessageCode);
                return null;
            }

            if (nodeValidator.NodesValid(listDataNodes, out validOptions))
            {
                return GetUnifiedDataNodes(nodeValidator, listDataNodes);
            }

            var result = ShowFeedback(validOptions.MessageCode);
            if (result.ConfirmationResult != FeedbackService.ConfirmationResult.Respond ||
                validOptions.MessageCode != FeedbackMessageCodes.NodeIdAlreadyExists)
            {
                return null;
            }

            // On confirmed replacement the validator replaces the nodes, and the unified nodes are
            // merged straight into the handler. The list is then stored in the configuration and
            // the GUI is refreshed. The order matters: storing reads the handler after the merge.
            nodeValidator.ReplaceNodes(listDataNodes);

            var dataNodes = GetUnifiedDataNodes(nodeValidator, listDataNodes);

            UpdateHandlerWithUnifiedNodes(interfaceHandler, dataNodes);

            StoreClientInterfaceListInCoreObject(clientInterfaceId);

            guiUpdater?.WriteContent(interfaceHandler);

            // Null is returned on this path as well, because the nodes have already been merged
            // into the handler.
            return null;
        }

        /// <summary>
        /// Makes the nodes unique and unifies their display names, returning a new list.
        /// </summary>
        private List<ListDataNode> GetUnifiedDataNodes(
            NodeValidator nodeValidator,
            IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            var uniqueNodes = NodeValidator.CalcUniqueNodeList(listDataNodes);
            var listDataNodeList = uniqueNodes as ListDataNode[] ?? uniqueNodes.ToArray();
            nodeValidator.UnifiyDisplayNames(listDataNodeList);

            return listDataNodeList.ToList();
        }

        /// <summary>
        /// Merges by node id. A node whose id matches an existing node replaces the first such
        /// match; any other node is appended. The existing list is captured once before the loop,
        /// so nodes appended during the loop are not matched again.
        /// </summary>
        private static void UpdateHandlerWithUnifiedNodes(
            IInterfaceListHandler interfaceHandler,
            List<ListDataNode> dataNodes)
        {
            var existingNodes = interfaceHandler.GetListNodes().Cast<ListDataNode>().ToList();
            foreach (var unifiedNode in dataNodes)
            {
                var existingNode = existingNodes.FirstOrDefault(x => x.NodeId == unifiedNode.NodeId);
                if (existingNode != null)
                {
                    interfaceHandler.ReplaceNode(existingNode, unifiedNode);
                }
                else
                {
                    interfaceHandler.AddNode(unifiedNode);
                }
            }
        }

        /// <summary>
        /// Chooses the silent path for object drops and the confirming path otherwise.
        /// </summary>
        protected List<ListDataNode> EvaluateUniqueNodes(
            IInterfaceListHandler interfaceHandler,
            ClientInterfaceListTypes.Types interfaceType,
            IReadOnlyCollection<ListDataNode> listDataNodes,
            string clientInterfaceId,
            IGuiUpdater guiUpdater,
            bool isObject)
        {
            if (!isObject)
            {
                return FilterValidNodesAndCreateUniqueNodes(
                    interfaceHandler,
                    interfaceType,
                    listDataNodes,
                    clientInterfaceId,
                    guiUpdater);
            }

            return FilterValidNodesCreateUniqueNodesAndReplaceExistingNodesSilent(
                interfaceHandler,
                interfaceType,
                listDataNodes);
        }

        /// <summary>
        /// Picks the kind's predicate for gathering child candidates. Any kind other than method or
        /// write, None included, uses the read predicate.
        /// </summary>
        protected List<ListDataNode> EvaluateCandidatesForObjectNodeInsertion(
            IEnumerable<ListDataNode> nodes,
            ClientInterfaceListTypes.Types type)
        {
            if (type == ClientInterfaceListTypes.Types.Method)
            {
                return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForMethodLists);
            }

            if (type == ClientInterfaceListTypes.Types.Write)
            {
                return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForWriteLists);
            }

            return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForReadLists);
        }

        protected List<UaDataNode> EvaluateCandidatesForObjectNodeInsertion(
            IEnumerable<UaDataNode> nodes,
            ClientInterfaceListTypes.Types type)
        {
            if (type == ClientInterfaceListTypes.Types.Method)
            {
                return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForMethodLists);
            }

            if (type == ClientInterfaceListTypes.Types.Write)
            {
                return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForWriteLists);
            }

            return EvaluateCandidatesForObjectNodeInsertion(nodes, IsNodeOfInterestForReadLists);
        }

        /// <summary>
        /// Collects only the direct children of nodes that have children and keeps those the
        /// predicate accepts; grandchildren are not visited. A null predicate returns null.
        /// </summary>
        protected static List<ListDataNode> EvaluateCandidatesForObjectNodeInsertion(
            IEnumerable<ListDataNode> nodes,
            Func<ListDataNode, bool> funcNodeOfInterest)
        {
            if (funcNodeOfInterest == null)
            {
                return null;
            }

            var hasChildren = nodes.Where(n => n.HasChildren);
            var candidateGathering = new List<ListDataNode>();
            foreach (var dataNode in hasChildren)
            {
                candidateGathering.AddRange(dataNode.Children);
            }

            var candidateList = candidateGathering.ToList();
            var filteredList = candidateList.Where(funcNodeOfInterest).ToList();

            return filteredList.ToList();
        }

        protected static List<UaDataNode> EvaluateCandidatesForObjectNodeInsertion(
            IEnumerable<UaDataNode> nodes,
            Func<UaDataNode, bool> funcNodeOfInterest)
        {
            if (funcNodeOfInterest == null)
            {
                return null;
            }

            var hasChildren = nodes.Where(n => n.HasChildren);
            var candidateGathering = new List<UaDataNode>();
            foreach (var dataNode in hasChildren)
            {
                candidateGathering.AddRange(dataNode.Children);
            }

            var candidateList = candidateGathering.ToList();
            var filteredList = candidateList.Where(funcNodeOfInterest).ToList();

            return filteredList.ToList();
        }

        /// <summary>
        /// Applies the kind's predicate to a single UA node, defaulting to the read rules for any
        /// kind other than method or write.
        /// </summary>
        protected bool IsNodeOfInterest(UaDataNode node, ClientInterfaceListTypes.Types type)
        {
            if (type == ClientInterfaceListTypes.Types.Method)
            {
                return IsNodeOfInterestForMethodLists(node);
            }

            if (type == ClientInterfaceListTypes.Types.Write)
            {
                return IsNodeOfInterestForWriteLists(node);
            }

            return IsNodeOfInterestForReadLists(node);
        }

        /// <summary>
        /// A read candidate is a plain variable: not a method, folder or object, and not an array
        /// of structs the controller cannot handle.
        /// </summary>
        protected bool IsNodeOfInterestForReadLists(ListDataNode node)
        {
            if (node.IsMethod)
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            if (NotSupported(node))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The UA-node read variant applies the same exclusions except the array-of-struct feature
        /// check.
        /// </summary>
        protected bool IsNodeOfInterestForReadLists(UaDataNode node)
        {
            if (node.IsMethod)
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Write candidates must carry current-write access and must pass the same exclusions as
        /// read candidates.
        /// </summary>
        protected bool IsNodeOfInterestForWriteLists(ListDataNode node)
        {
            if (!node.IsCurrentWrite())
            {
                return false;
            }

            if (node.IsMethod)
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            if (NotSupported(node))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same write rules for UA nodes, again without the array-of-struct feature check.
        /// </summary>
        protected bool IsNodeOfInterestForWriteLists(UaDataNode node)
        {
            if (!node.IsCurrentWrite())
            {
                return false;
            }

            if (node.IsMethod)
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A method candidate carries none of the current read, write or read-write access flags
        /// and is neither a folder nor an object.
        /// </summary>
        protected bool IsNodeOfInterestForMethodLists(ListDataNode node)
        {
            if (node.IsCurrentRead())
            {
                return false;
            }

            if (node.IsCurrentWrite())
            {
                return false;
            }

            if (node.IsCurrentReadAndWrite())
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            return true;
        }

        protected bool IsNodeOfInterestForMethodLists(UaDataNode node)
        {
            if (node.IsCurrentRead())
            {
                return false;
            }

            if (node.IsCurrentWrite())
            {
                return false;
            }

            if (node.IsCurrentReadAndWrite())
            {
                return false;
            }

            if (node.IsFolder)
            {
                return false;
            }

            if (node.IsObject)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True only for an array of structs when the controller target lacks the feature that
        /// generates UDTs for structs. The feature service is asked on every call.
        /// </summary>
        protected bool NotSupported(ListDataNode node)
        {
            var arrayOfUdtSupported = m_FeatureService.IsFeatureSupported(
                m_ControllerTarget,
                OpcUaFeatures.Feature.ClientGenerateUdtsForStructs);

            return node.IsArray && node.IsStruct && !arrayOfUdtSupported;
        }

        /// <summary>
        /// Writes the interface's current handler contents back through the configuration data
        /// handler. The two null arguments are passed through as given.
        /// </summary>
        protected void StoreClientInterfaceListInCoreObject(string interfaceId)
        {
            m_ClientConfigurationDataHandler?.SetNodes(FindClientInterfaceListHandler(interfaceId), null, null);
        }

        /// <summary>
        /// Looks up the handler by interface id; unknown ids give null.
        /// </summary>
        protected IInterfaceListHandler FindClientInterfaceListHandler(string id)
        {
            return m_ClientInterfaceListHandlerFactory.TryGet(id, out var handler) ? handler : null;
        }

        /// <summary>
        /// Computes the insertion position as one past the notified index, falling back to 0 when
        /// that lies beyond the list. Example: notification 2 with 5 elements gives 3; notification
        /// 2 with 2 elements gives 0.
        /// </summary>
        protected static int EvaluateStartIndex(
            int notificationStartIndex,
            int numberElementsInInterfaceListHandler)
        {
            var startIndex = notificationStartIndex + 1;
            return numberElementsInInterfaceListHandler >= startIndex ? startIndex : 0;
        }

        /// <summary>
        /// The out value is returned whatever TryGetByCoreId reports, so a missing entry yields the
        /// factory's default.
        /// </summary>
        protected IInterfaceListHandler FindClientInterfaceListHandlerByCoreObjectId(string coreObjectId)
        {
            m_ClientInterfaceListHandlerFactory.TryGetByCoreId(coreObjectId, out var interfaceListHandler);
            return interfaceListHandler;
        }

        /// <summary>
        /// Maps a list kind to its add-new-list command identifier; other kinds give an empty
        /// string.
        /// </summary>
        protected string GetCommand(ClientInterfaceListTypes.Types type)
        {
            switch (type)
            {
                case ClientInterfaceListTypes.Types.Read:
                    return "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientReadList";
                case ClientInterfaceListTypes.Types.Write:
                    return "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientWriteList";
                case ClientInterfaceListTypes.Types.Method:
                    return "Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling.AddNewClientMethodList";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds the tree node object for a list of the given kind and wires in the name-clash
        /// delegate, the core and configuration ids and the service factory. Unknown kinds give
        /// null.
        /// </summary>
        protected object CreateNewListNode(
            ClientInterfaceListTypes.Types type,
            string name,
            string coreObjectId,
            string clientInterfaceId)
        {
            switch (type)
            {
                case ClientInterfaceListTypes.Types.Write:
                    return new WriteList(name, coreObjectId, CheckOnInterfaceWithSameNameExists)
                    {
                        CoreObjectId = coreObjectId,
                        CorrespondingConfigurationObjectId = clientInterfaceId,
                        ServiceProvider = m_ServiceFactory
                    };
                case ClientInterfaceListTypes.Types.Read:
                    return new ReadList(name, coreObjectId, CheckOnInterfaceWithSameNameExists)
                    {
                        CoreObjectId = coreObjectId,
                        CorrespondingConfigurationObjectId = clientInterfaceId,
                        ServiceProvider = m_ServiceFactory
                    };
                case ClientInterfaceListTypes.Types.Method:
                    return new MethodList(name, coreObjectId, CheckOnInterfaceWithSameNameExists)
                    {
                        CoreObjectId = coreObjectId,
                        CorrespondingConfigurationObjectId = clientInterfaceId,
                        ServiceProvider = m_ServiceFactory
                    };
                default:
                    return null;
            }
        }
    }
}
