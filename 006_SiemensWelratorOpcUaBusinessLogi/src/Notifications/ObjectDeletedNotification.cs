/*
 * Carries the configuration id of a deleted object as an OnObjectDelete notification. The id is
 * readable only through the explicit IOpcUaObjectDeletedNotification member, so callers must cast
 * to that interface.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    internal class ObjectDeletedNotification : IOpcUaObjectDeletedNotification
    {
        private readonly string m_ConfigurationId;

        public ObjectDeletedNotification(string configurationId)
        {
            m_ConfigurationId = configurationId;
        }

        string IOpcUaObjectDeletedNotification.ConfigurationId => m_ConfigurationId;

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType => OpcUaNotificationType.OnObjectDelete;

        #endregion
    }
}
