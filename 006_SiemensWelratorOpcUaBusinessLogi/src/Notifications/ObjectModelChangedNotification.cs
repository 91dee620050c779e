/*
 * Carries a caller-chosen notification type together with a dictionary change set keyed by strings
 * such as those in NotificationSet.
 */
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    /// <summary>
    ///     Notification which indicates any model changes of project objects
    /// </summary>
    internal class ObjectModelChangedNotification : IOpcUaNotification
    {
        public ObjectModelChangedNotification(OpcUaNotificationType notificationType,
                                              Dictionary<string, object> changeSet)
        {
            NotificationType = notificationType;
            // The dictionary is kept by reference, not copied, so later edits by its creator are
            // visible to receivers; null is accepted.
            ChangeSet = changeSet;
        }

        public Dictionary<string, object> ChangeSet { get; }

        #region IOpcUaNotification members

        public OpcUaNotificationType NotificationType { get; }

        #endregion
    }
}
