namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    /// <summary>
    ///     Notifies that the rebuild of all tree nodes has to be started
    /// </summary>
    internal class RebuildTreeNodesNotification : IOpcUaNotification
    {
        #region IOpcUaNotification members

        /// <summary>
        /// Has no payload. The type alone triggers a rebuild of all tree nodes.
        /// </summary>
        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnRebuildNodes;

        #endregion
    }
}
