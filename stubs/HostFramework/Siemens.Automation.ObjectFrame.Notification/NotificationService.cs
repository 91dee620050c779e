// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>Keeps the subscriptions and calls the subscribers of an object (or of its type name) on a change.</summary>
    public class NotificationService : INotificationService
    {
        private readonly Dictionary<int, Tuple<ModelChangeTypes, object, NotificationDelegate>> m_Subscriptions = new Dictionary<int, Tuple<ModelChangeTypes, object, NotificationDelegate>>();
        private int m_NextId = 1;

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, object target, NotificationDelegate handler)
        {
            var id = new NotificationId(m_NextId++);
            m_Subscriptions[id.Id] = Tuple.Create(modelChangeTypes, target, handler);
            return id;
        }

        public void UnsubscribeNotification(NotificationId notificationId)
        {
            m_Subscriptions.Remove(notificationId.Id);
        }

        public int Count => m_Subscriptions.Count;

        /// <summary>Tells the subscribers of the object, or of its type name, about a change.</summary>
        public void Notify(ICoreObject coreObject, ModelChangeTypes change)
        {
            foreach (var subscription in m_Subscriptions.Values.ToList())
            {
                if ((subscription.Item1 & change) != 0 && (Equals(subscription.Item2, coreObject) || Equals(subscription.Item2, coreObject.TypeName)))
                {
                    subscription.Item3(NotificationType.Object, change, new ModelChanges(coreObject));
                }
            }
        }

        private class ModelChanges : IModelChanges
        {
            public ModelChanges(ICoreObject coreObject)
            {
                CoreObject = coreObject;
            }

            public ICoreObject CoreObject { get; }
        }
    }
}
