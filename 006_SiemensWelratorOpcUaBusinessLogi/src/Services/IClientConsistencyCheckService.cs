/*
 * Runs a client consistency check for a configuration and a data node. It then answers queries
 * about invalid nodes by configuration id and list id, clears them from a list, and reports a
 * FeedbackMessageCodes status for a list node or an invalid node.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    interface IClientConsistencyCheckService
    {
        void ExecuteConsistencyCheck(string clientConfigurationObjectId, IDataNode dataNode);
        void ClearInvalidNodes(string clientConfigurationObjectId, IInterfaceListHandler list);
        /// <summary>
        /// The out flag tells a caller whether a check has run, apart from the result.
        /// </summary>
        bool ListHasInvalidNodes(string clientConfigurationObjectId, string listId, out bool consistencyCheckExecuted);
        bool LookUpInvalidNode(string clientConfigurationObjectId, string listId, string invalidNodeId,
            out FeedbackMessageCodes status);
        FeedbackMessageCodes GetConsistencyCheckStatus(ListDataNode listNode, string configurationObjectId);
    }
}
