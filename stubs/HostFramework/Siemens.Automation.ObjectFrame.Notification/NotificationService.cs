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
using Siemens.Automation.ObjectFrame.Meta;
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
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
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

        public dynamic SubscribeNotification(params object[] args) => SubscribeNotification((NotificationType)args[0], (ModelChangeTypes)args[1], args[2], (NotificationDelegate)args[3]);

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

        public dynamic GetObjectChanges(params object[] args) => default;

        public dynamic GetChangedObjects(params object[] args) => default;

        public dynamic IsAttributesChanged { get; set; }

        public dynamic GetChangedAttributes(params object[] args) => default;

        public dynamic GetChangedLinks(params object[] args) => default;

        public bool IsLinksChanged { get; set; }

        public IEnumerable<ILinkChange> GetChangedLinks() => default;

        public IEnumerable<IAttributeChange> GetChangedAttributes() => default;
        }
    }
}
