/*
 * Runs the server interface consistency check for one configuration object and keeps the faulty
 * nodes for lookup and logging. RunConsistencyCheck empties the stored nodes, runs the check and
 * publishes its result as a ServerConsistencyCheckNotification. The stored dictionary is replaced
 * only when Notify receives a notification. FindFaultyNode and LogFeedback read whatever the
 * dictionary holds at that moment, so they see results only after Notify has delivered them.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
	using Siemens.Automation.Basics;
	using Siemens.Automation.ObjectFrame;
	using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
	using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
	using System.Collections.Generic;
	using System.Linq;

    /// <inheritdoc />
    internal class ServerConsistencyCheckService : IServerConsistencyCheckService
    {
        private readonly IServiceFactory m_ServiceFactory;

        private readonly string m_ConfigurationObjectId;

        /// <summary>
        /// Keyed by the node id that FindFaultyNode looks up; each notification replaces it as a
        /// whole instead of merging into it.
        /// </summary>
        private Dictionary<string, UaDataServerNode> m_DataServerNodes = new Dictionary<string, UaDataServerNode>();

        #region Constructor
        public ServerConsistencyCheckService(string configurationObjectId, Base.IOpcUaService opcUaService, IWorkingContext workingContext)
        {
            m_ServiceFactory = opcUaService.ServiceFactory;
            m_ConfigurationObjectId = configurationObjectId;
        }
        #endregion

        #region Implementation of IServerConsistencyCheckService
        void IServerConsistencyCheckService.Notify(IServerConsistencyCheckNotification notification)
        {
            HandleNotification(notification);
        }

        void IServerConsistencyCheckService.RunConsistencyCheck()
        {
            RunConsistencyCheckImpl();
        }

        void IServerConsistencyCheckService.LogFeedback()
        {
            LogFeedbackImpl();
        }


        IDataNode IServerConsistencyCheckService.FindFaultyNode(string nodeId)
        {
            return FindFaultyNodeImpl(nodeId);
        }

        #endregion

        #region Private methods
        private void HandleNotification(IServerConsistencyCheckNotification notification)
        {
            // Takes the notification's dictionary by reference, so the previous contents are
            // dropped entirely.
            m_DataServerNodes = notification?.ServerNodes;
        }

        private void RunConsistencyCheckImpl()
        {
            // Emptied first so that, until a new notification arrives, lookups and logging report
            // no nodes from an earlier run.
            m_DataServerNodes.Clear();

            var service = m_ServiceFactory?.GetService<IServerInterfaceConsistencyCheckService>();
            var notificationService = m_ServiceFactory?.GetService<IOpcUaClientInterfaceNotificationService>();
            var dataServerNodes = service?.ExecuteConsistencyCheck(m_ConfigurationObjectId);

            notificationService?.Notify(new ServerConsistencyCheckNotification(m_ConfigurationObjectId, dataServerNodes));
        }

        private void LogFeedbackImpl()
        {
            var service = m_ServiceFactory?.GetService<IServerInterfaceConsistencyCheckService>();
            if (service == null)
            {
                return;
            }

            // Copies the values to a list, so the service receives a snapshot of the faulty nodes
            // held at this moment.
            var faultyNodes = m_DataServerNodes.Values.ToList();
            service.ServerLogFeedback(m_ConfigurationObjectId, faultyNodes);
        }

        private UaDataServerNode FindFaultyNodeImpl(string nodeId)
        {
            // An unknown id gives null instead of throwing.
            return !m_DataServerNodes.ContainsKey(nodeId) ? null : m_DataServerNodes[nodeId];
        }

        #endregion
    }
}
