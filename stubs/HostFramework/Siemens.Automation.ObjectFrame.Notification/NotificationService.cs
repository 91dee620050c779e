// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.FileService;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices.SettingsService;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Automation.DomainServices.Interfaces;
using Siemens.Automation.DomainServices;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.ObjectPicker;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.SessionMemory;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;
using Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Meta.Attributes;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Common.Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.TagService;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Automation.ObjectFrame.Meta;
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>
    /// The project's notification service: keeps the subscriptions under a new id each and calls the
    /// subscribers of an object (or of its type name) when the host reports a change (<see cref="Notify"/>).
    /// </summary>
    public class NotificationService : INotificationService
    {
        private readonly Dictionary<NotificationId, object[]> m_Subscriptions = new Dictionary<NotificationId, object[]>();
        private int m_NextId;

        /// <summary>The subscriptions that are active, by id: the arguments they were made with.</summary>
        public IReadOnlyDictionary<NotificationId, object[]> Subscriptions => m_Subscriptions;

        public int Count => m_Subscriptions.Count;

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, object target, NotificationDelegate handler)
        {
            return Subscribe(notificationType, modelChangeTypes, target, handler);
        }

        public dynamic SubscribeNotification(params object[] args)
        {
            return Subscribe(args);
        }

        public void UnsubscribeNotification(NotificationId notificationId)
        {
            m_Subscriptions.Remove(notificationId);
        }

        public dynamic UnsubscribeNotification(params object[] args)
        {
            foreach (NotificationId id in (args ?? new object[0]).OfType<NotificationId>())
            {
                m_Subscriptions.Remove(id);
            }
            return null;
        }

        /// <summary>Tells the subscribers of the object, or of its type name, about a change.</summary>
        public void Notify(ICoreObject coreObject, ModelChangeTypes change)
        {
            foreach (object[] args in m_Subscriptions.Values.ToList())
            {
                ModelChangeTypes types = args.OfType<ModelChangeTypes>().FirstOrDefault();
                NotificationDelegate handler = args.OfType<NotificationDelegate>().FirstOrDefault();
                bool concerned = args.Any(a => Equals(a, coreObject) || Equals(a, coreObject.TypeName));
                if (handler != null && (types & change) != 0 && concerned)
                {
                    handler(NotificationType.Object, change, new ModelChanges(coreObject));
                }
            }
        }

        private NotificationId Subscribe(params object[] args)
        {
            var id = new NotificationId(++m_NextId);
            m_Subscriptions[id] = args;
            return id;
        }

        private class ModelChanges : IModelChanges
        {
            public ModelChanges(ICoreObject coreObject)
            {
                CoreObject = coreObject;
            }

            public ICoreObject CoreObject { get; }

            public IEnumerable<ILinkChange> GetChangedObjects(object notificationId) => Enumerable.Empty<ILinkChange>();

            public IObjectChanges GetObjectChanges(object objectId) => null;

        public dynamic GetChangedLinks(params object[] args) => default;

        public dynamic GetChangedAttributes(params object[] args) => default;

            public IEnumerable<ObjectId> GetChangedObjects(NotificationId notificationId) => new[] { CoreObject.Id };

            public IObjectChanges GetObjectChanges(ObjectId objectId) => null;
        }

        public int SubscriptionCount => m_Subscriptions.Count;

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject coreObject, NotificationHandler handler)
        {
            return Subscribe(notificationType, modelChangeTypes, coreObject?.Id, handler);
        }

        public NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, TypeId typeId, NotificationHandler handler)
        {
            return Subscribe(notificationType, modelChangeTypes, typeId, handler);
        }

        /// <summary>Tells the subscribers of the object (or of its type) that attributes changed.</summary>
        public void Notify(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject changed, params string[] attributeNames)
        {
            foreach (KeyValuePair<NotificationId, object[]> entry in m_Subscriptions.ToArray())
            {
                object[] args = entry.Value;
                NotificationHandler handler = args.OfType<NotificationHandler>().FirstOrDefault();
                if (handler == null || args.Length < 2 || !(args[0] is NotificationType) || !(args[1] is ModelChangeTypes))
                {
                    continue;
                }
                bool ofInterest = args.OfType<ObjectId>().Any(id => id == changed.Id) || args.OfType<TypeId>().Any(t => changed.IsTypeOf(t.Name ?? string.Empty));
                if (ofInterest && ((NotificationType)args[0] & notificationType) != 0 && ((ModelChangeTypes)args[1] & modelChangeTypes) != 0)
                {
                    handler(notificationType, modelChangeTypes, new ObjectModelChanges(entry.Key, changed.Id, attributeNames));
                }
            }
        }

        private class ObjectModelChanges : IModelChanges, IObjectChanges
        {
            private readonly NotificationId m_NotificationId;
            private readonly ObjectId m_ObjectId;
            private readonly string[] m_AttributeNames;

            public ObjectModelChanges(NotificationId notificationId, ObjectId objectId, string[] attributeNames)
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

        public dynamic GetChangedLinks(params object[] args) => default;

        public IEnumerable<ILinkChange> GetChangedObjects(object notificationId) => default;

        public IObjectChanges GetObjectChanges(object objectId) => default;

        public dynamic GetChangedAttributes(params object[] args) => default;

        public ICoreObject CoreObject { get; set; }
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
