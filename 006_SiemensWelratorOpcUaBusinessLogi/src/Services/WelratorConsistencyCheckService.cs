/*
 * Runs a consistency check over the server interface data nodes of one configuration object and
 * keeps a map of resulting nodes keyed by node ID. Notifications replace that map and the check
 * type. RunConsistencyCheck clears the map, gets fresh results from the registered server
 * consistency check service and passes them on in a new notification. ExecuteConsistencyCheck
 * walks the list handler's node tree depth first, wraps each usable node in a new server node,
 * runs each node's own check and returns the nodes keyed by ID. LogFeedback, MarkFaultyNodes and
 * FindFaultyNode read whatever map is stored at the time of the call.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using System;
using System.Collections.Generic;
using System.Linq;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class WelratorConsistencyCheckService : ISimaticConsistencyCheckService
    {
        /// <summary>
        /// opcUaService must be non-null because its ServiceFactory is read at once; the check type
        /// stays Unknown until a notification supplies one.
        /// </summary>
        public WelratorConsistencyCheckService(string configurationObjectId, IOpcUaService opcUaService)
        {
            m_OpcUaService = opcUaService;
            m_ServiceFactory = opcUaService.ServiceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            m_ConsistencyCheckType = ConsistencyCheckType.Unknown;
        }

        void ISimaticConsistencyCheckService.Notify(ISimaticConsistencyCheckNotification notification)
        {
            HandleNotification(notification);
        }

        void ISimaticConsistencyCheckService.RunConsistencyCheck()
        {
            RunConsistencyCheckImpl();
        }

        void ISimaticConsistencyCheckService.LogFeedback()
        {
            LogFeedbackImpl();
        }

        void ISimaticConsistencyCheckService.MarkFaultyNodes(List<IDataNode> listNodes)
        {
            MarkFaultyNodesImpl(listNodes);
        }

        IDataNode ISimaticConsistencyCheckService.FindFaultyNode(string nodeId)
        {
            return FindFaultyNodeImpl(nodeId);
        }

        private void HandleNotification(ISimaticConsistencyCheckNotification notification)
        {
            // A null notification leaves the stored map and check type unchanged.
            if (notification == null)
            {
                return;
            }

            // The notification's dictionary reference is stored, not copied, so the Clear in
            // RunConsistencyCheckImpl empties that same dictionary.
            m_DataServerNodes = notification.ServerNodes;
            m_ConsistencyCheckType = notification.ConsistencyCheckType;
        }

        private void RunConsistencyCheckImpl()
        {
            // The fresh results are not stored back into the map; they only go out in the
            // notification below, so until another notification sets the map, FindFaultyNode
            // returns null for every ID.
            m_DataServerNodes.Clear();

            // Null when no IServerInterfaceConsistencyCheckService is registered, and that null is
            // still passed into the notification.
            var dictionary = RunServerConsistencyCheck();
            //notify UI server nodes changed
            var notifyService = m_ServiceFactory?.GetService<IOpcUaServerInterfaceNotificationService>();
            // The type is always Server here, whatever type the last notification stored.
            notifyService?.Notify(new WelratorConsistencyCheckNotification(m_ConfigurationObjectId, dictionary, ConsistencyCheckType.Server));
        }


        private void LogFeedbackImpl()
        {
            var serverConsistencyCheckService = m_ServiceFactory?.GetService<IServerInterfaceConsistencyCheckService>();
            if (serverConsistencyCheckService == null)
            {
                return;
            }
            // Copies the current values into a list before handing them to the server service.
            var relevantNodes = m_DataServerNodes.Values.ToList();
            serverConsistencyCheckService.ServerLogFeedback(m_ConfigurationObjectId, relevantNodes);
        }

        private void MarkFaultyNodesImpl(IEnumerable<IDataNode> nodeList)
        {
            // Only UaDataServerNode entries are matched; each one takes its error from the stored
            // node that has the same NodeId.
            foreach (var node in nodeList.OfType<UaDataServerNode>())
            {
                var faultyNode = FindFaultyNodeImpl(node.NodeId);
                if (faultyNode != null)
                {
                    node.UpdateError(faultyNode);
                }
            }
        }

        private UaDataServerNode FindFaultyNodeImpl(string nodeId)
        {
            // A null nodeId makes the dictionary throw ArgumentNullException; an ID not in the map
            // returns null.
            if (!m_DataServerNodes.ContainsKey(nodeId))
            {
                return null;
            }
            return m_DataServerNodes[nodeId];
        }

        private Dictionary<string, UaDataServerNode> RunServerConsistencyCheck()
        {
            var serverConsistencyCheckService = m_ServiceFactory?.GetService<IServerInterfaceConsistencyCheckService>();
            if (serverConsistencyCheckService == null)
            {
                return null;
            }
            return serverConsistencyCheckService.ExecuteConsistencyCheck(m_ConfigurationObjectId);
        }

        /// <summary>
        /// The configuration object is looked up by m_ConfigurationObjectId, while the parameter
        /// only gates the handler lookup: an empty parameter makes FindHandlerImpl return null, so
        /// the result is an empty dictionary.
        /// </summary>
        public Dictionary<string, UaDataServerNode> ExecuteConsistencyCheck(string serverConfigurationObjectId)
        {
            var listCoreObject = m_ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(m_ConfigurationObjectId)?.GetTarget();
            var configurationObject = listCoreObject;
            var featureService = m_ServiceFactory?.GetService<IOpcUaFeatureService>();

            var listOfFaultyNodes = FindRelevantDataServerNodes(serverConfigurationObjectId, out _, out _);
            if (listOfFaultyNodes == null)
            {
                return new Dictionary<string, UaDataServerNode>();
            }

            //run the checks
            foreach (var relevantNode in listOfFaultyNodes)
            {
                // Each node checks itself against the configuration object and feature service,
                // using a default model state.
                relevantNode.ConsistencyCheck(configurationObject, featureService, default(OpcUaModelState));
            }
            // Keys cannot repeat, because AddRelevantNode keeps only the first node for each
            // non-empty ID, and ToDictionary would throw on a duplicate.
            return listOfFaultyNodes.ToDictionary(relevantNode => relevantNode.NodeId);
        }

        /// <summary>
        /// Returns null when no list handler or no core object is found; the out values hold what
        /// was found so far.
        /// </summary>
        private List<UaDataServerNode> FindRelevantDataServerNodes(string serverConfigurationObjectId, out Automation.ObjectFrame.ICoreObject listCoreObject, out IInterfaceListHandler handler)
        {
            listCoreObject = null;
            handler = FindHandlerImpl(serverConfigurationObjectId);
            //if handler is null, then we are clearly missing an S7 import or edge connector module.  
            if (handler == null)
            {
                return null;
            }

            listCoreObject = FindCoreObjectImpl(handler.CoreObjectId);
            //if coreObject is null, then the based S7 import or edge connector was deleted.
            if (listCoreObject == null)
            {
                return null;
            }

            var dictOfFaultyNodes = new Dictionary<string, IDataNode>();
            // Only top-level UaDataSimaticNode entries seed the walk; children are reached by
            // recursion.
            var listNodes = handler.GetListNodes().OfType<UaDataSimaticNode>().ToList();

            CollectRelevantNodes(listNodes, serverConfigurationObjectId, ref dictOfFaultyNodes);

            // Only values that are UaDataServerNode instances are kept.
            return dictOfFaultyNodes.Values.OfType<UaDataServerNode>().ToList();
        }


        /// <summary>
        /// Depth first with children before their parent: for a tree A with child B, B is added,
        /// then A.
        /// </summary>
        private void CollectRelevantNodes(IEnumerable<UaDataSimaticNode> listNodes, string configurationObjectId, ref Dictionary<string, IDataNode> dictOfFaultyNodes)
        {
            foreach (var node in listNodes)
            {
                if (node.HasChildren)
                {
                    CollectRelevantNodes(node.Children.OfType<UaDataSimaticNode>(), configurationObjectId,
                        ref dictOfFaultyNodes);
                }
                AddRelevantNode(node, ref dictOfFaultyNodes);
            }
        }

        private void AddRelevantNode(UaDataSimaticNode listNode, ref Dictionary<string, IDataNode> dictOfFaultyNodes)
        {
            // Nodes without an ID are skipped, and the first node seen for an ID wins over later
            // ones.
            if (string.IsNullOrEmpty(listNode.NodeId))
            {
                return;
            }
            if (dictOfFaultyNodes.ContainsKey(listNode.NodeId))
            {
                return;
            }

            // The copy is always bound to m_ConfigurationObjectId.
            var serverNode = CreateServerNode(listNode,  m_ConfigurationObjectId);

            // A node is created first and then dropped if it has no local data.
            if (string.IsNullOrEmpty(serverNode.LocalData))
            {
                return;
            }

            dictOfFaultyNodes.Add(serverNode.NodeId, serverNode);
        }

        private UaDataServerNode CreateServerNode(UaDataSimaticNode uaDataNode, string configurationObjectId)
        {
            if (uaDataNode == null)
            {
                return null;
            }

            // Creates a new UaDataServerNode for all IDataNode; therefore they need a valid ListNode
            // these nodes will be compared with the Server import.

            var parent = uaDataNode.Parent as IDataNode;
            // The copy shares the source's Children and parent. The GUID fallback is not reached
            // from AddRelevantNode, which has already rejected empty IDs.
            var serverNode = new UaDataSimaticNode(uaDataNode, m_ServiceFactory, configurationObjectId, uaDataNode.Children, parent)
            {
                NodeId = uaDataNode.NodeId ?? Guid.NewGuid().ToString()
            };
            return serverNode;
        }

        /// <summary>
        /// The parameter only gates the lookup; the list is searched by m_ConfigurationObjectId.
        /// </summary>
        private IInterfaceListHandler FindHandlerImpl(string serverConfigurationObjectId)
        {
            if (string.IsNullOrEmpty(serverConfigurationObjectId))
            {
                return null;
            }
            var serverNodeService = m_ServiceFactory.GetService<IServerInterfaceListNodeService>();
            var handler = serverNodeService.TryFindSimaticList(m_ConfigurationObjectId);
            return handler;
        }

        /// <summary>
        /// Returns null for an empty ID or when no navigation service is available.
        /// </summary>
        private Automation.ObjectFrame.ICoreObject FindCoreObjectImpl(string coreObjectId)
        {
            if (string.IsNullOrEmpty(coreObjectId))
            {
                return null;
            }
            var navigationService = m_OpcUaService?.ServiceFactory.GetService<IObjectFrameNavigationService>();
            return navigationService?.LookupCoreObject(coreObjectId);
        }

        readonly IServiceFactory m_ServiceFactory;

        readonly string m_ConfigurationObjectId;

        readonly IOpcUaService m_OpcUaService;

        /// <summary>
        /// Node results keyed by NodeId: notifications replace the map, RunConsistencyCheck clears
        /// it, and feedback, marking and lookup read it.
        /// </summary>
        private Dictionary<string, UaDataServerNode> m_DataServerNodes = new Dictionary<string, UaDataServerNode>();

        /// <summary>
        /// Holds the check type from the latest notification; starts as Unknown.
        /// </summary>
        private ConsistencyCheckType m_ConsistencyCheckType;
    }
}
