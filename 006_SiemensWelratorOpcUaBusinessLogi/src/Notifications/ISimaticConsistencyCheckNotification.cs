/*
 * Carries server nodes keyed by string, a configuration id, and the ConsistencyCheckType that says
 * which check to run.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface ISimaticConsistencyCheckNotification : IOpcUaNotification
    {
        Dictionary<string, UaDataServerNode> ServerNodes { get; }
        string ConfigurationId { get; }
        ConsistencyCheckType ConsistencyCheckType { get; }
    }
}
