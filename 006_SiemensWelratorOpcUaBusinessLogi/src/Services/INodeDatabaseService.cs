using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    /// <summary>
    /// Realizes storage for all Client/Server Interface entries
    /// </summary>
    internal interface INodeDatabaseService
    {
        /// <summary>
        /// Stores a parsed node set under its client handler id; node lookups go through that id.
        /// </summary>
        void Add(string clientHandlerId, UaNodeSet nodeSet);
        /// <summary>
        /// Removes the node set kept under the handler id.
        /// </summary>
        void Remove(string clientHandlerId);

        /// <summary>
        /// Get UaDataNode element from a nodeId if there is a with this the nodeId
        /// associated UaDataNode
        /// </summary>
        /// <returns>null or UaDataNode</returns>
        UaDataNode LookupNode(string nodeId, String clientHandlerId);
    }
}
