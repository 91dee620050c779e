// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>
    /// Keeps the subscriptions to changes of the in-memory project and calls them when an object
    /// (or an object of a subscribed type) changes.
    /// </summary>
    public class NotificationService : INotificationService
    {
        private readonly Dictionary<int, Subscription> m_Subscriptions = new Dictionary<int, Subscription>();
        private int m_NextId;

        public int SubscriptionCount => m_Subscriptions.Count;

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject coreObject, NotificationHandler handler)
        {
            return Add(new Subscription(notificationType, modelChangeTypes, coreObject?.Id, null, handler));
        }

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, TypeId typeId, NotificationHandler handler)
        {
            return Add(new Subscription(notificationType, modelChangeTypes, null, typeId, handler));
        }

        /// <summary>A subscription to an object, or to the objects of a type name (a string).</summary>
        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, object target, NotificationDelegate handler)
        {
            if (target is ICoreObject coreObject)
            {
                return SubscribeNotification(notificationType, modelChangeTypes, coreObject, (a, b, c) => handler(a, b, c));
            }
            return Add(new Subscription(notificationType, modelChangeTypes, null, new TypeId(Convert.ToString(target)), (a, b, c) => handler(a, b, c)));
        }

        public dynamic SubscribeNotification(params object[] args) => SubscribeNotification((NotificationType)args[0], (ModelChangeTypes)args[1], args[2], (NotificationDelegate)args[3]);

        public int Count => m_Subscriptions.Count;

        public void UnsubscribeNotification(NotificationId notificationId)
        {
            m_Subscriptions.Remove(notificationId.Value);
        }

        /// <summary>Tells the subscribers of the object (or of its type) that attributes changed.</summary>
        public void Notify(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject changed, params string[] attributeNames)
        {
            foreach (KeyValuePair<int, Subscription> entry in m_Subscriptions.ToArray())
            {
                Subscription s = entry.Value;
                bool ofInterest = s.ObjectId != null ? s.ObjectId.Equals(changed.Id) : s.TypeId != null && changed.IsTypeOf(s.TypeId.Name ?? string.Empty);
                if (ofInterest && (s.NotificationType & notificationType) != 0 && (s.ModelChangeTypes & modelChangeTypes) != 0)
                {
                    s.Handler(notificationType, modelChangeTypes, new ModelChanges(new NotificationId(entry.Key), changed.Id, attributeNames));
                }
            }
        }

        /// <summary>Tells the subscribers of the object, or of its type name, about a change (whatever kind of notification they asked for).</summary>
        public void Notify(ICoreObject coreObject, ModelChangeTypes change)
        {
            foreach (KeyValuePair<int, Subscription> entry in m_Subscriptions.ToArray())
            {
                Subscription s = entry.Value;
                bool ofInterest = s.ObjectId != null ? s.ObjectId.Equals(coreObject.Id) : s.TypeId != null && (s.TypeId.Name == coreObject.TypeName || coreObject.IsTypeOf(s.TypeId.Name ?? string.Empty));
                if (ofInterest && (s.ModelChangeTypes & change) != 0)
                {
                    s.Handler(NotificationType.Object, change, new ModelChanges(new NotificationId(entry.Key), coreObject.Id, null));
                }
            }
        }

        private NotificationId Add(Subscription subscription)
        {
            int id = ++m_NextId;
            m_Subscriptions[id] = subscription;
            return new NotificationId(id);
        }

        private class Subscription
        {
            public Subscription(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ObjectId objectId, TypeId typeId, NotificationHandler handler)
            {
                NotificationType = notificationType;
                ModelChangeTypes = modelChangeTypes;
                ObjectId = objectId;
                TypeId = typeId;
                Handler = handler;
            }

            public NotificationType NotificationType { get; }
            public ModelChangeTypes ModelChangeTypes { get; }
            public ObjectId ObjectId { get; }
            public TypeId TypeId { get; }
            public NotificationHandler Handler { get; }
        }

        private class ModelChanges : IModelChanges, IObjectChanges
        {
            private readonly NotificationId m_NotificationId;
            private readonly ObjectId m_ObjectId;
            private readonly string[] m_AttributeNames;

            public ModelChanges(NotificationId notificationId, ObjectId objectId, string[] attributeNames)
            {
                m_NotificationId = notificationId;
                m_ObjectId = objectId;
                m_AttributeNames = attributeNames ?? new string[0];
            }

            public IEnumerable<ObjectId> GetChangedObjects(NotificationId notificationId) => notificationId == m_NotificationId ? new[] { m_ObjectId } : new ObjectId[0];

            public IObjectChanges GetObjectChanges(ObjectId objectId) => this;

            public bool IsAttributesChanged => m_AttributeNames.Length > 0;

            public IEnumerable<IAttributeChange> GetChangedAttributes() => m_AttributeNames.Select(n => (IAttributeChange)new AttributeChange(n));

            public bool IsLinksChanged => false;

            public IEnumerable<ILinkChange> GetChangedLinks() => Enumerable.Empty<ILinkChange>();

        public ICoreObject CoreObject { get; set; }

        public dynamic GetChangedAttributes(params object[] args) => default;

        public IObjectChanges GetObjectChanges(object objectId) => default;

        public dynamic GetChangedLinks(params object[] args) => default;

        public IEnumerable<ILinkChange> GetChangedObjects(object notificationId) => default;
        }

        private class AttributeChange : IAttributeChange
        {
            public AttributeChange(string attributeName)
            {
                AttributeName = attributeName;
            }

            public string AttributeName { get; }

        public dynamic GetOldValue(params object[] args) => default;
        }
    }
}
