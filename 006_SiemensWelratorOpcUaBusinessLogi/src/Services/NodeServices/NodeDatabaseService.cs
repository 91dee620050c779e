using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
    /// <summary>
    /// Keeps one browsed node set per client handler id; a handler id never maps to more than one
    /// set.
    /// </summary>
    internal class NodeDatabaseService : INodeDatabaseService
    {
        private IServiceFactory m_ServiceFactory;
        private readonly Dictionary<string, UaNodeSet> m_NodeSetDatabase = new Dictionary<string, UaNodeSet>();
        public NodeDatabaseService(IServiceFactory serviceFactory)
        {
            m_ServiceFactory = serviceFactory;
        }

        /// <summary>
        /// Adds a node set to the node database, replacing an existing one
        /// </summary>
        void INodeDatabaseService.Add(string clientHandlerId, UaNodeSet nodeSet)
        {
            // Removing first lets Add replace an existing entry, where Dictionary.Add would throw
            // on a duplicate key.
            if (m_NodeSetDatabase.ContainsKey(clientHandlerId))
            {
                m_NodeSetDatabase.Remove(clientHandlerId);
            }
            m_NodeSetDatabase.Add(clientHandlerId, nodeSet);
        }

        /// <summary>
        /// Remove a node set from the database
        /// </summary>
        void INodeDatabaseService.Remove(string clientHandlerId)
        {
            if (m_NodeSetDatabase.ContainsKey(clientHandlerId))
            {
                m_NodeSetDatabase.Remove(clientHandlerId);
            }
        }

        /// <summary>
        /// look up a node from the node database
        /// </summary>
        /// <param name="nodeId">node identifier</param>
        /// <returns>the UaDataNode instance or null</returns>
        UaDataNode INodeDatabaseService.LookupNode(string nodeId, string clientHandlerId)
        {
            return LookupNodeImpl(nodeId, clientHandlerId);
        }

        private UaDataNode LookupNodeImpl(string nodeId, string clientHandlerId)
        {
            if (!m_NodeSetDatabase.ContainsKey(clientHandlerId)) { return null; }

            var uaNode = m_NodeSetDatabase[clientHandlerId].LookupWithDisplayId(nodeId);
            if (uaNode == null) { return null; }

            // Each lookup wraps the found node in a new UaDataNode, so two lookups of the same id
            // give distinct instances.
            return new UaDataNode(uaNode);
        }
    }
}
