// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>
    /// The project's notification service: keeps the subscriptions (notification type, change types,
    /// object, handler) under a new id each; the in-memory project raises no notifications by itself.
    /// </summary>
    public class NotificationService : INotificationService
    {
        private readonly Dictionary<NotificationId, object[]> m_Subscriptions = new Dictionary<NotificationId, object[]>();
        private int m_NextId;

        /// <summary>The subscriptions that are active, by id: the arguments they were made with.</summary>
        public IReadOnlyDictionary<NotificationId, object[]> Subscriptions => m_Subscriptions;

        public dynamic SubscribeNotification(params object[] args)
        {
            var id = new NotificationId(++m_NextId);
            m_Subscriptions[id] = args;
            return id;
        }

        public dynamic UnsubscribeNotification(params object[] args)
        {
            foreach (NotificationId id in (args ?? new object[0]).OfType<NotificationId>())
            {
                m_Subscriptions.Remove(id);
            }
            return null;
        }
    }
}
