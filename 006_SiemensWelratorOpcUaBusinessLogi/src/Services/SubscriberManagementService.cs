/*
 * Finds the subscribers that should receive an OPC UA notification or that belong to given core
 * object ids. It uses a dictionary from object id to subscriber list, which the constructor
 * receives and GetAll hands back, so other code can change its contents. A notification either
 * goes to every subscriber or is reduced to a list of object ids. Those ids are matched against
 * the dictionary keys exactly. Only when nothing matches does a second pass walk each object's
 * parent chain through the navigation service, looking for a subscribed ancestor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class SubscriberManagementService : ISubscriberManagementService
    {
        /// <summary>
        /// Key is a core object id string, value is the subscribers registered for that object.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<ISubscriber>> m_Subscriptions;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;

        public SubscriberManagementService(ConcurrentDictionary<string, List<ISubscriber>> subscriptions, IServiceFactory serviceFactory)
        {
            m_Subscriptions = subscriptions;
            // Resolved once here and used only by the parent-chain fallback in
            // FindSubscribersByObjectId.
            m_ObjectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();
        }

        /// <summary>
        /// Wraps the single id in a list so that all overloads share the same matching path.
        /// </summary>
        public IList<ISubscriber> GetResponsibleSubscribers(string coreObjectId) => FindSubscribersByObjectId(new List<string>{coreObjectId});
        public IList<ISubscriber> GetResponsibleSubscribers(List<string> coreObjectIds) => FindSubscribersByObjectId(coreObjectIds);
        public IList<ISubscriber> GetResponsibleSubscribers(IOpcUaNotification notification) => FindSubscribersByNotification(notification);

        /// <summary>
        /// Returns the field itself, so callers see and change the same subscriptions used for
        /// lookups here.
        /// </summary>
        public ConcurrentDictionary<string, List<ISubscriber>> GetAll() => m_Subscriptions;

        private List<ISubscriber> FindSubscribersByNotification(IOpcUaNotification notification)
        {
            // Broad model or rebuild notifications go to the subscribers of every key, flattened
            // into one list.
            if (DoesNotificationApplyToAll(notification))
            {
                return m_Subscriptions.Values.SelectMany(list => list).ToList();
            }

            // Notification types with no id mapping yield an empty id list, which ends in an empty
            // result because both passes then find nothing.
            var objectIds = GetObjectIdFromNotification(notification);
            return FindSubscribersByObjectId(objectIds);

        }

        private List<ISubscriber> FindSubscribersByObjectId(List<string> coreObjectIds)
        {
            var responsibleSubscribers = new List<ISubscriber>();
            // The exact pass uses List.Contains, which compares strings case-sensitively, unlike
            // the case-insensitive comparison in CheckParents.
            foreach (var subscription in m_Subscriptions)
            {
                if (coreObjectIds.Contains(subscription.Key))
                {
                    responsibleSubscribers.AddRange(subscription.Value);
                }
            }

            if (!responsibleSubscribers.Any())  // If no subscriber is found yet, try to find subscribed objects that are parents of the object that received a notification.
            {
                // This runs only when the exact pass is empty, so a subscriber on a parent is
                // skipped whenever any id has a direct subscription.
                foreach (var coreObjectId in coreObjectIds)
                {
                    var coreObject = m_ObjectFrameNavigationService.LookupCoreObject(coreObjectId);
                    if (coreObject == null)
                    {
                        // An id that cannot be resolved replaces the result with every subscriber;
                        // later ids in the loop still add their parent matches on top of it.
                        responsibleSubscribers = m_Subscriptions.Values.SelectMany(list => list).ToList();
                        continue;
                    }

                    // Example: object C has parent B and grandparent A, and only A is a key;
                    // CheckParents(C, A) climbs C, B, A and returns true, so A's subscribers are
                    // added.
                    foreach (var subscription in m_Subscriptions)
                    {
                        if (CheckParents(coreObject, subscription.Key))
                        {
                            responsibleSubscribers.AddRange(subscription.Value);
                        }
                    }
                }
            }

            return responsibleSubscribers;
        }

        /// <summary>
        /// Climbs from the object itself through GetParent, comparing each id case-insensitively,
        /// and returns false once an object has no parent; the starting object counts as a match
        /// too.
        /// </summary>
        private bool CheckParents(ICoreObject coreObject, string targetObjectId)
        {
            do
            {
                if (coreObject.Id.ToString().Equals(targetObjectId, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                var parentObject = coreObject.GetParent();
                if (parentObject == null)
                {
                    return false;
                }

                coreObject = parentObject;

            } while (true);
        }

        /// <summary>
        /// The six listed types address all subscribers; every other type is routed by object id.
        /// </summary>
        private bool DoesNotificationApplyToAll(IOpcUaNotification notification)
        {
            switch (notification.NotificationType)
            {
                case OpcUaNotificationType.OnObjectModelChangeForServerInterface:
                case OpcUaNotificationType.OnRebuildNodes:
                case OpcUaNotificationType.OnRebuildServerInterface:
                case OpcUaNotificationType.OnRebuildReadWriteMethodlist:
                case OpcUaNotificationType.OnUndoRedoSimaticElements:
                case OpcUaNotificationType.OnObjectModelChangedNotification:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each case casts to the interface for its type, so a notification whose object does not
        /// implement that interface throws InvalidCastException; types not listed leave the list
        /// empty.
        /// </summary>
        private List<string> GetObjectIdFromNotification(IOpcUaNotification notification)
        {
            var result = new List<string>();
            switch (notification.NotificationType)
            {
                case OpcUaNotificationType.OnObjectDelete:
                    result.Add(((IOpcUaObjectDeletedNotification)notification).ConfigurationId);
                    break;
                case OpcUaNotificationType.OnServerConsistencyCheckNotification:
                    result.Add(((IServerConsistencyCheckNotification)notification).ConfigurationId);
                    break;
                case OpcUaNotificationType.OnSimaticConsistencyCheckNotification:
                    result.Add(((ISimaticConsistencyCheckNotification)notification).ConfigurationId);
                    break;
                case OpcUaNotificationType.OnRefreshNodes:
                    result.Add(((IOpcUaRefreshTreeNodesNotification) notification).CoreObjectId);
                    break;
                case OpcUaNotificationType.OnUndoRedo:
                    // Undo/redo notifications can carry several ids, and all of them are used.
                    result.AddRange(((IOpcUaUndoRedoNotification) notification).ConfigurationIds);
                    break;
                case OpcUaNotificationType.OnUndoRedoServerInterface:
                    result.AddRange(((IOpcUaUndoRedoNotification) notification).ConfigurationIds);
                    break;
                case OpcUaNotificationType.OnServerInterfaceHasBeenImported:
                    result.Add(((IOpcUaServerInterfaceImportedNotification)notification).ConfigurationId);
                    break;
            }

            return result;
        }


    }
}   
