/*
 * Carries the server nodes of one configuration, keyed by string, for a consistency check.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IServerConsistencyCheckNotification : IOpcUaNotification
    {
        Dictionary<string, UaDataServerNode> ServerNodes { get; }
        string ConfigurationId { get; }
    }
}
