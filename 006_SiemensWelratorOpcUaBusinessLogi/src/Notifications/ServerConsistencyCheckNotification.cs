/*
 * Carries a configuration id and a string-keyed dictionary of UaDataServerNode objects as an
 * OnServerConsistencyCheckNotification. Both values are reachable only through explicit
 * IServerConsistencyCheckNotification members.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class ServerConsistencyCheckNotification : IServerConsistencyCheckNotification
    {
        private readonly Dictionary<string, UaDataServerNode> m_DataServerNodes;
        private readonly string m_ConfigurationId;

        public ServerConsistencyCheckNotification(string configurationId, Dictionary<string, UaDataServerNode> serverNodes)
        {
            // The dictionary is kept by reference, so changes made to it after construction are
            // seen by receivers.
            m_DataServerNodes = serverNodes;
            m_ConfigurationId = configurationId;
        }

        Dictionary<string, UaDataServerNode> IServerConsistencyCheckNotification.ServerNodes => m_DataServerNodes;

        string IServerConsistencyCheckNotification.ConfigurationId => m_ConfigurationId;

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnServerConsistencyCheckNotification;
    }
}
