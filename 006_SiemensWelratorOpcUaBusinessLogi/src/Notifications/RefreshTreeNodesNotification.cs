/*
 * Requests a refresh of tree nodes as an OnRefreshNodes notification, optionally carrying a core
 * object id.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    /// <summary>
    ///     Notifies that the refresh of all tree nodes has to be started
    /// </summary>
    internal class RefreshTreeNodesNotification : IOpcUaRefreshTreeNodesNotification
    {
        private readonly string m_CoreObjectId;

        public RefreshTreeNodesNotification()
        {
            // The parameterless form stores an empty string, not null.
            m_CoreObjectId = string.Empty;
        }

        public RefreshTreeNodesNotification(string coreObjectId)
        {
            // Stored as given, so a null argument reaches receivers as null.
            m_CoreObjectId = coreObjectId;
        }

        /// <summary>
        /// Readable only through the explicit interface member.
        /// </summary>
        string IOpcUaRefreshTreeNodesNotification.CoreObjectId => m_CoreObjectId;

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnRefreshNodes;

        #endregion
    }
}
