/*
 * Subscribes core objects to read and write model-change notifications and forwards those changes,
 * plus block-interface member events, to abstract handlers that subclasses implement. The
 * constructor pulls the services from the factory and creates the two subscription dictionaries.
 * AddObject then registers each object once per direction and stores the returned NotificationId
 * under the object's Id string. Subclass handlers use EvaluateChangedObjects to turn a change set
 * into changed-object id strings, and SendNotification to deliver results to subscribers on the
 * synchronizer's thread. DeregisterMemberEvents detaches the member-view handlers again for every
 * stored object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Parser;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using ChangedEventArgs = Siemens.Welrator.PlcLanguages.Public.BlockInterface.ChangedEventArgs;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal abstract class CommonNotificationService
    {
        /// <summary>
        /// Also used by SendNotification to reach the subscriber management service, but only when
        /// it is the concrete ServiceFactory.
        /// </summary>
        protected readonly IServiceFactory m_ServiceFactory;
        protected readonly ISynchronizeInvoke m_ThreadSynchronizer;
        protected readonly INotificationService m_ObjectFrameNotificationService;
        protected readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        /// <summary>
        /// Keyed by the core object's Id string; holds the id returned by SubscribeNotification for
        /// read changes. The keys are later resolved back to objects by DeregisterMemberEvents.
        /// </summary>
        protected readonly IDictionary<string, NotificationId> m_NotificationIdsForReadUpdates;
        protected readonly IDictionary<string, NotificationId> m_NotificationIdsForWriteUpdates;

        public abstract void NotificationHandlerForReadUpdates(NotificationType notificationType,
            ModelChangeTypes modelChangeTypes, IModelChanges modelChanges);

        public abstract void NotificationHandlerForWriteUpdates(NotificationType notificationType,
            ModelChangeTypes modelChangeTypes, IModelChanges modelChanges);

        public abstract void ReadNotificationHandlerForMemberChanged(object sender, ChangedEventArgs e);
        public abstract void ReadNotificationHandlerForMemberAdded(object sender, AddedEventArgs e);
        public abstract void ReadNotificationHandlerForMemberDeleted(object sender, DeletedEventArgs e);

        public abstract void WriteNotificationHandlerForMemberChanged(object sender, ChangedEventArgs e);
        public abstract void WriteNotificationHandlerForMemberAdded(object sender, AddedEventArgs e);
        public abstract void WriteNotificationHandlerForMemberDeleted(object sender, DeletedEventArgs e);

        /// <summary>
        /// One fixed change-type mask passed to every SubscribeNotification call, for both
        /// directions.
        /// </summary>
        protected static ModelChangeTypes ModelChangeTypes => (ModelChangeTypes)127;

        protected CommonNotificationService(IServiceFactory serviceProvider)
        {
            // A null factory returns at once, leaving every field, including both dictionaries,
            // null.
            if (serviceProvider == null)
            {
                return;
            }

            m_ServiceFactory = serviceProvider;
            m_ThreadSynchronizer = serviceProvider.GetService<ISynchronizeInvoke>();
            // The notification service comes from the ICorePersistence service; if that is
            // missing, the field is null.
            m_ObjectFrameNotificationService =
                serviceProvider.GetService<ICorePersistence>()?.GetService<INotificationService>();
            m_ObjectFrameNavigationService = serviceProvider?.GetService<IObjectFrameNavigationService>();
            m_NotificationIdsForReadUpdates = new Dictionary<string, NotificationId>();
            m_NotificationIdsForWriteUpdates = new Dictionary<string, NotificationId>();
        }

        /// <summary>
        /// Safe to call repeatedly for the same object: each direction is checked on its own, so a
        /// second call for an id already in both dictionaries adds nothing. Member-view handlers
        /// are attached only on the first add per direction, so they are not stacked.
        /// </summary>
        public void AddObject(ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return;
            }

            var coreObjectId = coreObject.Id.ToString();

            if (!m_NotificationIdsForReadUpdates.ContainsKey(coreObjectId))
            {
                m_NotificationIdsForReadUpdates.Add(coreObject.Id.ToString(),
                    m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.Read, ModelChangeTypes,
                        coreObject,
                        NotificationHandlerForReadUpdates));
                // Member events are hooked only after the read subscription has been stored.
                EstablishMemberEventsForReadNotifications(coreObject);
            }

            if (!m_NotificationIdsForWriteUpdates.ContainsKey(coreObjectId))
            {
                m_NotificationIdsForWriteUpdates.Add(coreObject.Id.ToString(),
                    m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.Write, ModelChangeTypes,
                        coreObject,
                        NotificationHandlerForWriteUpdates));
                EstablishMemberEventsForWriteNotifications(coreObject);
            }
        }

        protected void SendNotification(IOpcUaNotification notification)
        {
            if (notification == null)
            {
                return;
            }

            // Resolved on every call rather than cached; a factory that is not a ServiceFactory
            // yields no subscribers, and nothing is sent.
            var managementService = (m_ServiceFactory as ServiceFactory)?
                .GetService(typeof(ISubscriberManagementService)) as ISubscriberManagementService;
            var subscribers = managementService?.GetResponsibleSubscribers(notification);

            if (subscribers == null || !subscribers.Any())
            {
                return;
            }

            // Subscribers are notified in the reverse of the order returned; for [A, B, C] the
            // calls run C, B, A.
            var reverseSubscribers = subscribers.Reverse();
            Action d = delegate
            {
                foreach (var subscriber in reverseSubscribers)
                {
                    subscriber.Notify(notification);
                }
            };

            // ISynchronizeInvoke.Invoke runs the delegate synchronously on the owning thread, so
            // this method returns only after every subscriber has been notified.
            if (m_ThreadSynchronizer.InvokeRequired)
            {
                m_ThreadSynchronizer.Invoke(d, null);
            }
            else
            {
                d.Invoke();
            }
        }

        /// <summary>
        /// Only Read and Write select an evaluation; any other type leaves configurationIds as the
        /// empty list. The modelChangeTypes argument does not influence the result.
        /// </summary>
        protected void EvaluateChangedObjects(
            ModelChangeTypes modelChangeTypes,
            IModelChanges modelChanges,
            NotificationType notificationType,
            out List<string> configurationIds)
        {
            configurationIds = new List<string>();

            if (notificationType == NotificationType.Read)
            {
                EvaluateIfThereWasAReadInTheBusinessLogic(modelChanges, out configurationIds);
            }

            if (notificationType == NotificationType.Write)
            {
                EvaluateIfThereWasAWriteInTheBusinessLogic(modelChanges, out configurationIds);
            }
        }

        /// <summary>
        /// Only member-view handlers are detached here; the dictionary entries and the ObjectFrame
        /// subscriptions stay in place. Each stored key is looked up again through the navigation
        /// service, and a lookup that returns null is skipped by the null-conditional chain in the
        /// helpers.
        /// </summary>
        public void DeregisterMemberEvents()
        {
            var navigationService = m_ServiceFactory.GetService<IObjectFrameNavigationService>();

            foreach (var key in m_NotificationIdsForReadUpdates)
            {
                var coreObject = navigationService.LookupCoreObject(key.Key);
                DeregisterMemberEventsForReadNotifications(coreObject);
            }

            foreach (var key in m_NotificationIdsForWriteUpdates)
            {
                var coreObject = navigationService.LookupCoreObject(key.Key);
                DeregisterMemberEventsForWriteNotifications(coreObject);
            }
        }

        private void EstablishMemberEventsForReadNotifications(ICoreObject coreObject)
        {
            // Any missing step (no object, no block interface, no view) ends in a null member
            // view, and no handler is attached.
            var blockInterface = coreObject
                ?.GetBlockInterface();
            var memberStructuralView = blockInterface
                ?.CreateStructuralView((ViewElements)1023);
            var memberView = memberStructuralView?.MemberView;

            if (memberView == null)
            {
                return;
            }

            memberView.Changed += MemberViewForReadNotifications_Changed;
            memberView.Added += MemberViewForReadNotifications_Added;
            memberView.Deleted += MemberViewForReadNotifications_Deleted;
        }

        /// <summary>
        /// Builds a new structural view with the same element mask as the establish method and
        /// removes the read handlers from its member view.
        /// </summary>
        private void DeregisterMemberEventsForReadNotifications(ICoreObject coreObject)
        {
            var blockInterface = coreObject?.GetBlockInterface();
            var memberStructuralView = blockInterface
                ?.CreateStructuralView((ViewElements)1023);
            var memberView = memberStructuralView?.MemberView;

            if (memberView == null)
            {
                return;
            }

            memberView.Changed -= MemberViewForReadNotifications_Changed;
            memberView.Added -= MemberViewForReadNotifications_Added;
            memberView.Deleted -= MemberViewForReadNotifications_Deleted;
        }

        private void EstablishMemberEventsForWriteNotifications(ICoreObject coreObject)
        {
            var blockInterface = coreObject
                ?.GetBlockInterface();
            var memberStructuralView = blockInterface
                ?.CreateStructuralView((ViewElements)1023);
            var memberView = memberStructuralView?.MemberView;

            if (memberView == null)
            {
                return;
            }

            memberView.Changed += MemberViewForWriteNotifications_Changed;
            memberView.Added += MemberViewForWriteNotifications_Added;
            memberView.Deleted += MemberViewForWriteNotifications_Deleted;
        }

        private void DeregisterMemberEventsForWriteNotifications(ICoreObject coreObject)
        {
            var blockInterface = coreObject?.GetBlockInterface();
            var memberStructuralView = blockInterface
                ?.CreateStructuralView((ViewElements)1023);
            var memberView = memberStructuralView?.MemberView;

            if (memberView == null)
            {
                return;
            }

            memberView.Changed -= MemberViewForWriteNotifications_Changed;
            memberView.Added -= MemberViewForWriteNotifications_Added;
            memberView.Deleted -= MemberViewForWriteNotifications_Deleted;
        }

        /// <summary>
        /// Each of these private handlers only forwards the event to the matching abstract handler,
        /// so subclasses never subscribe to the view events directly.
        /// </summary>
        private void MemberViewForReadNotifications_Deleted(object sender, DeletedEventArgs e)
        {
            ReadNotificationHandlerForMemberDeleted(sender, e);
        }

        private void MemberViewForReadNotifications_Added(object sender, AddedEventArgs e)
        {
            ReadNotificationHandlerForMemberAdded(sender, e);
        }

        private void MemberViewForReadNotifications_Changed(object sender, ChangedEventArgs e)
        {
            ReadNotificationHandlerForMemberChanged(sender, e);
        }

        private void MemberViewForWriteNotifications_Deleted(object sender, DeletedEventArgs e)
        {
            WriteNotificationHandlerForMemberDeleted(sender, e);
        }

        private void MemberViewForWriteNotifications_Added(object sender, AddedEventArgs e)
        {
            WriteNotificationHandlerForMemberAdded(sender, e);
        }

        private void MemberViewForWriteNotifications_Changed(object sender, ChangedEventArgs e)
        {
            WriteNotificationHandlerForMemberChanged(sender, e);
        }

        /// <summary>
        /// Queries the change set with every stored read NotificationId and flattens the results
        /// into id strings. Duplicates are kept: if two subscriptions both report object X, the
        /// list is ["X", "X"].
        /// </summary>
        private void EvaluateIfThereWasAReadInTheBusinessLogic(
            IModelChanges modelChanges,
            out List<string> configurationIds)
        {
            configurationIds = new List<string>();

            if (m_NotificationIdsForReadUpdates == null)
            {
                return;
            }

            var changedObjectIds =
                m_NotificationIdsForReadUpdates.SelectMany(notificationId =>
                    modelChanges.GetChangedObjects(notificationId.Value));
            configurationIds = changedObjectIds.Select(changedObjectId => changedObjectId.ToString()).ToList();
        }

        /// <summary>
        /// Mirrors the read variant, but uses the write subscriptions.
        /// </summary>
        private void EvaluateIfThereWasAWriteInTheBusinessLogic(
            IModelChanges modelChanges,
            out List<string> configurationIds)
        {
            configurationIds = new List<string>();

            if (m_NotificationIdsForWriteUpdates == null)
            {
                return;
            }

            var changedObjectIds =
                m_NotificationIdsForWriteUpdates.SelectMany(notificationId =>
                    modelChanges.GetChangedObjects(notificationId.Value));
            configurationIds = changedObjectIds.Select(changedObjectId => changedObjectId.ToString()).ToList();
        }
    }
}
