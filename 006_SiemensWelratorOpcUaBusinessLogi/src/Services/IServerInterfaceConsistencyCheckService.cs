/*
 * Declares a consistency check over one server configuration object and several feedback logging
 * calls. ExecuteConsistencyCheck returns server nodes keyed by string. The logging calls take a
 * node list, a map from string to node lists covering all server interfaces, or collections of
 * feedback meta entries, along with a message path factory and a controller target core object.
 */
using System.Collections.Generic;
using OpcUa.Itf.Interfaces.Services;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IServerInterfaceConsistencyCheckService
    {
        Dictionary<string, UaDataServerNode> ExecuteConsistencyCheck(string serverConfigurationObjectId);

        void ServerLogFeedback(string serverConfigurationObjectId, List<UaDataServerNode> relevantNodes);

        void ServerLogCompileFeedback(Dictionary<string, List<UaDataServerNode>> relevantNodesForAllServerInterfaces, IMessagePathFactory messagePathFactory, ICoreObject target);

        void ServerLogInterfaceNodeFeedback(IMessagePathFactory messagePathFactory, ICoreObject controllerTarget, IEnumerable<OpcUaInterfaceFeedbackMeta> opcUaInterfaceFeedbackMetas);

        void ServerLogOverallFeedback(IMessagePathFactory messagePathFactory, ICoreObject controllerTarget, IEnumerable<OpcUaFeedbackMeta> opcUaFeedbackMetas);
    }
}
