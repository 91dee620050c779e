using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Automation.ObjectFrame.ObjectModel;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
  /// <summary>
  /// Keeps one subscription per core object id and notification kind, and forwards each change to
  /// the responsible subscribers on the thread of the synchronizer.
  /// </summary>
  internal class ClientInterfaceNotificationService : IOpcUaClientInterfaceNotificationService, IOpcUaServerInterfaceNotificationService
  {
    private static ModelChangeTypes ModelChangeTypes
    {
      get
      {
        var modelChangeTypes = ModelChangeTypes.All;
        return modelChangeTypes;
      }
    }
    private readonly INotificationService m_ObjectFrameNotificationService;
    private readonly IClientInterfaceListHandlerService m_ClientInterfaceListHandler;
    private readonly ITreeNodeHandlerService m_TreeNodeHandlerService;
    private readonly IDictionary<string, NotificationId> m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates;
    private readonly IDictionary<string, NotificationId> m_ClientInterfaceListNotificationIdsForWriteUpdates;
    private readonly IDictionary<string, NotificationId> m_ServerInterfaceNotificationIdsForBusinessLogicUpdates;
    private readonly IDictionary<string, NotificationId> m_ServerInterfaceNotificationIdsForReadingUpdates;
    private readonly IServiceFactory m_ServiceFactory;
    private readonly ISynchronizeInvoke m_ThreadSynchronizer;

    /// <summary>
    /// Creates the OPC UA client interface notification service
    /// </summary>
    /// <param name="serviceProvider">Service provider</param>
    public ClientInterfaceNotificationService(IServiceFactory serviceProvider)
    {
      // With a null factory every field stays null, so any later call that subscribes or sends
      // will throw.
      if (serviceProvider == null)
      {
        return;
      }

      m_ServiceFactory = serviceProvider;
      var projectPersistence = serviceProvider.GetService<ICorePersistence>();
      m_ThreadSynchronizer = serviceProvider.GetService<ISynchronizeInvoke>();
      m_ObjectFrameNotificationService = projectPersistence?.GetService<INotificationService>();
      m_ClientInterfaceListHandler = serviceProvider.GetService<IClientInterfaceListHandlerService>();
      m_TreeNodeHandlerService = serviceProvider.GetService<ITreeNodeHandlerService>();
      m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates = new Dictionary<string, NotificationId>();
      m_ClientInterfaceListNotificationIdsForWriteUpdates = new Dictionary<string, NotificationId>();
      m_ServerInterfaceNotificationIdsForBusinessLogicUpdates = new Dictionary<string, NotificationId>();
      m_ServerInterfaceNotificationIdsForReadingUpdates = new Dictionary<string, NotificationId>();
    }

    /// <summary>
    /// Adds the <paramref name="clientInterfaceList"/> for business updates in the watcher list
    /// </summary>
    /// <param name="clientInterfaceList">The client core object</param>
    private void AddClientInterfaceListForBusinessLogicUpdates(ICoreObject clientInterfaceList)
    {
      // Keyed by the id string, so adding the same list twice never subscribes twice.
      if (m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates.ContainsKey(clientInterfaceList.Id.ToString()))
      {
        return;
      }

      m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates.Add(clientInterfaceList.Id.ToString(),
      m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.SomethingChanged, ModelChangeTypes, clientInterfaceList, ClientInterfaceListNotificationHandlerForBusinessLogicUpdates));
    }

    /// <summary>
    /// Adds the <paramref name="clientInterfaceList"/> for write updates in the watcher list
    /// </summary>
    /// <param name="clientInterfaceList">The client core object</param>
    private void AddClientInterfaceListForWriteUpdates(ICoreObject clientInterfaceList)
    {
      if (m_ClientInterfaceListNotificationIdsForWriteUpdates.ContainsKey(clientInterfaceList.Id.ToString()))
      {
        return;
      }

      // Subscribes to the will-change notification, so this handler runs before the change is
      // applied.
      m_ClientInterfaceListNotificationIdsForWriteUpdates.Add(clientInterfaceList.Id.ToString(),
        m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.SomethingWillChange, ModelChangeTypes, clientInterfaceList, ClientInterfaceListNotificationHandlerForWriteUpdates));
    }

    /// <summary>
    /// Adds the <paramref name="serverInterface"/> for business and reading updates in the watcher list
    /// </summary>
    /// <param name="serverInterface">The server interface core object</param>
    public void AddServerInterface(ICoreObject serverInterface)
    {
      // If the business subscription exists, the reading subscription is never checked or added
      // here, so both are expected to be added together.
      if (m_ServerInterfaceNotificationIdsForBusinessLogicUpdates.ContainsKey(serverInterface.Id.ToString()))
      {
        return;
      }

      m_ServerInterfaceNotificationIdsForBusinessLogicUpdates.Add(serverInterface.Id.ToString(),
      m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.SomethingChanged, ModelChangeTypes, serverInterface, ServerInterfaceNotificationHandlerForBusinessLogicUpdates));

      if (m_ServerInterfaceNotificationIdsForReadingUpdates.ContainsKey(serverInterface.Id.ToString()))
      {
        return;
      }
      m_ServerInterfaceNotificationIdsForReadingUpdates.Add(serverInterface.Id.ToString(),
      m_ObjectFrameNotificationService.SubscribeNotification(NotificationType.SomethingReadingChanged, ModelChangeTypes, serverInterface,
      ServerInterfaceNotificationHandlerForReadingUpdates));
    }

    /// <summary>
    /// Only the client list handler entry for the id is removed; the server interface subscriptions
    /// stay in their dictionaries.
    /// </summary>
    public void RemoveServerInterface(string objectId)
    {
      RemoveClientInterfaceListHandler(objectId);
    }

    /// <summary>
    /// Add a notification watcher for the coreObject
    /// </summary>
    /// <param name="clientInterfaceList">Core object</param>
    void IOpcUaClientInterfaceNotificationService.AddClientInterfaceList(ICoreObject clientInterfaceList)
    {
      // Both subscriptions are needed: the write one drives the tree refresh and the business one
      // drives the undo/redo updates.
      AddClientInterfaceListForBusinessLogicUpdates(clientInterfaceList);
      AddClientInterfaceListForWriteUpdates(clientInterfaceList);
    }

    /// <summary>
    /// Remove the notification watcher for the coreObject
    /// </summary>
    /// <param name="objectId">The core object id</param>
    void IOpcUaClientInterfaceNotificationService.RemoveClientInterfaceList(string objectId)
    {
      RemoveClientInterfaceListHandler(objectId);

      // Sent after the handler entry is removed, so subscribers reacting to the deletion no longer
      // find the list.
      SendNotification(new ObjectDeletedNotification(objectId));
    }

    /// <summary>
    /// Notify the process of a notification
    /// </summary>
    /// <param name="notification">The notification</param>
    public void Notify(IOpcUaNotification notification)
    {
      SendNotification(notification);
    }

    /// <summary>
    /// Handler responsible for reacting to Opc Client changes - Write changes
    /// </summary>
    /// <param name="notificationType">The notification type</param>
    /// <param name="modelChangeTypes">The model change types</param>
    /// <param name="modelChanges">The model changes</param>
    private void ClientInterfaceListNotificationHandlerForWriteUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
    IModelChanges modelChanges)
    {
      // The same handler signature serves every subscription, so each handler filters for its own
      // notification type.
      if (notificationType != NotificationType.SomethingWillChange)
      {
        return;
      }

      // Only object changes refresh the tree; inserts and deletes are handled by the business
      // handler.
      if (!((modelChangeTypes & ModelChangeTypes.ObjectChanged) == ModelChangeTypes.ObjectChanged))
      {
        return;
      }

      // Looks up the business subscription ids, not the write ones; the changes are gathered over
      // every watched list.
      var changedObjectIds = m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates.
      SelectMany(notificationId => modelChanges.GetChangedObjects(notificationId.Value)).ToList();
      if (!changedObjectIds.Any())
      {
        return;
      }

      // Only the first changed object triggers a refresh, even when several lists changed in one
      // step.
      var objectId = changedObjectIds.FirstOrDefault();
      var changedCoreObjectIdAsString = objectId.ToString();
      SendNotification(new RefreshTreeNodesNotification(changedCoreObjectIdAsString));
    }

    /// <summary>
    /// Handler responsible for reacting to Opc Clients changes - Business
    /// </summary>
    /// <param name="notificationType">The notification type</param>
    /// <param name="modelChangeTypes">The model change types</param>
    /// <param name="modelChanges">The model changes</param>
    private void ClientInterfaceListNotificationHandlerForBusinessLogicUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
    IModelChanges modelChanges)
    {
      if (notificationType != NotificationType.SomethingChanged)
      {
        return;
      }

      List<string> configurationIds;
      UpdateClientBusinessLogic(modelChangeTypes, modelChanges, out configurationIds);

      // Sent even when no ids were collected, with an empty list.
      SendNotification(new UndoRedoNotification(modelChangeTypes, configurationIds));
    }

    /// <summary>
    /// Handler responsible for reacting to ServerInterface changes - Business
    /// </summary>
    /// <param name="notificationType">The notification type</param>
    /// <param name="modelChangeTypes">The model change types</param>
    /// <param name="modelChanges">The model changes</param>
    private void ServerInterfaceNotificationHandlerForBusinessLogicUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
      IModelChanges modelChanges)
    {
      if (notificationType != NotificationType.SomethingChanged)
      {
        return;
      }

      List<string> configurationIds;
      UpdateServerInterfaceBusinessLogic(modelChangeTypes, modelChanges, out configurationIds);
      // The ids are wrapped in a changeset dictionary because the server interface notification
      // takes a keyed set, not a plain list.
      var changeset = new Dictionary<string, object> { { NotificationSet.ConfigurationObjectIds, configurationIds } };

      SendNotification(new UndoRedoServerInterfaceNotification(modelChangeTypes, changeset));
    }

    /// <summary>
    /// Handler responsible for reacting to ServerInterface changes - Reading
    /// </summary>
    /// <param name="notificationType">The notification type</param>
    /// <param name="modelChangeTypes">The model change types</param>
    /// <param name="modelChanges">The model changes</param>
    private void ServerInterfaceNotificationHandlerForReadingUpdates(NotificationType notificationType, ModelChangeTypes modelChangeTypes,
      IModelChanges modelChanges)
    {
      if (notificationType != NotificationType.SomethingReadingChanged)
      {
        return;
      }

      List<string> configurationIds;
      // The ids collected here are not passed on; the notification always carries an empty id
      // list.
      ReadChangingsForReadNotification(modelChangeTypes, modelChanges, out configurationIds);
      var changeset = new Dictionary<string, object> { { NotificationSet.ConfigurationObjectIds, new List<string>()} };

      SendNotification(
        new UndoRedoServerInterfaceNotification(modelChangeTypes, changeset));
    }

    /// <summary>
    /// Collects the configuration ids of the changed server interfaces
    /// </summary>
    /// <param name="modelChangeTypes">Change type</param>
    /// <param name="modelChanges">Changes</param>
    /// <param name="configurationIds">Changed conifguration ids</param>
    private void UpdateServerInterfaceBusinessLogic(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, out List<string> configurationIds)
    {
      configurationIds = new List<string>();

      if (m_ServerInterfaceNotificationIdsForBusinessLogicUpdates == null)
      {
        return;
      }

      // The ids are gathered over all watched server interfaces, not only the one whose
      // notification fired.
      var changedObjectIds = m_ServerInterfaceNotificationIdsForBusinessLogicUpdates.
      SelectMany(notificationId => modelChanges.GetChangedObjects(notificationId.Value));

      // If nothing changed, the result is an empty list, not null.
      configurationIds = changedObjectIds.Select(changedObjectId => changedObjectId.ToString()).ToList();
    }

    /// <summary>
    /// Creates the changeset for the model change notification
    /// </summary>
    /// <param name="modelChangeTypes">Change type</param>
    /// <param name="modelChanges">Model changes</param>
    /// <param name="changeset">Created change set</param>
    private void ReadChangesetForReadNotification(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges,
      out Dictionary<string, object> changeset)
    {
      changeset = new Dictionary<string, object>();

      // Checks the business dictionary while it reads from the reading dictionary.
      if (m_ServerInterfaceNotificationIdsForBusinessLogicUpdates == null)
      {
        return;
      }

      var configurationIds = m_ServerInterfaceNotificationIdsForReadingUpdates.
        SelectMany(notificationId => modelChanges.GetChangedObjects(notificationId.Value)).
        Select(changedObjectId => changedObjectId.ToString()).ToList();

      changeset.Add(NotificationSet.ConfigurationObjectIds, configurationIds);
      changeset.Add(NotificationSet.ModelChanges, modelChanges);
      changeset.Add(NotificationSet.ModelChangeTypes, modelChangeTypes);
    }

    /// <summary>
    /// Collects the configuration ids of the server interfaces changed by reading
    /// </summary>
    /// <param name="modelChangeTypes">Change type</param>
    /// <param name="modelChanges">Changes</param>
    /// <param name="configurationIds">Changed conifguration ids</param>
    private void ReadChangingsForReadNotification(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges,
      out List<string> configurationIds)
    {
      configurationIds = new List<string>();

      if (m_ServerInterfaceNotificationIdsForBusinessLogicUpdates == null)
      {
        return;
      }

      var changedObjectIds = m_ServerInterfaceNotificationIdsForReadingUpdates.
        SelectMany(notificationId => modelChanges.GetChangedObjects(notificationId.Value));

      configurationIds = changedObjectIds.Select(changedObjectId => changedObjectId.ToString()).ToList();
    }

    /// <summary>
    /// Updates client interface list in the BusinessLogic for changes of the client interface lists
    /// </summary>
    /// <param name="modelChangeTypes">Change type</param>
    /// <param name="modelChanges">Changes</param>
    /// <param name="configurationIds">Changed conifguration ids</param>
    private void UpdateClientBusinessLogic(ModelChangeTypes modelChangeTypes, IModelChanges modelChanges, out List<string> configurationIds)
    {
      configurationIds = new List<string>();

      if (m_ClientInterfaceListHandler == null)
      {
        return;
      }

      if (m_TreeNodeHandlerService == null)
      {
        return;
      }

      if (m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates == null)
      {
        return;
      }

      var clientInterfaceListHandlerService = m_ClientInterfaceListHandler;
      var treeNodeHandlerService = m_TreeNodeHandlerService;
      var changedObjectIds = m_ClientInterfaceListNotificationIdsForBusinessLogicUpdates.
        SelectMany(notificationId => modelChanges.GetChangedObjects(notificationId.Value));

      foreach (var changedObjectId in changedObjectIds)
      {
        configurationIds.Add(changedObjectId.ToString());

        // The change types are tested as flags, so a combined flag value runs every matching
        // branch.
        if ((modelChangeTypes & ModelChangeTypes.ObjectDeleted) == ModelChangeTypes.ObjectDeleted)
        {
          // On delete the id is removed from both the list handler and the tree, so both stay in
          // step.
          clientInterfaceListHandlerService?.Remove(changedObjectId.ToString());
          treeNodeHandlerService?.RemoveNode(changedObjectId.ToString());
        }

        if ((modelChangeTypes & ModelChangeTypes.ObjectInserted) == ModelChangeTypes.ObjectInserted)
        {
          // An insert here is handled as restoring a deleted list, as in an undo, and its tree
          // node is added again.
          clientInterfaceListHandlerService?.Restore(changedObjectId.ToString());
          treeNodeHandlerService?.AddNode(changedObjectId.ToString());
        }

        if ((modelChangeTypes & ModelChangeTypes.ObjectChanged) == ModelChangeTypes.ObjectChanged)
        {
          clientInterfaceListHandlerService?.ChangeAttributes(changedObjectId.ToString());
        }
      }
    }

    /// <summary>
    /// Sends the notification to the responsible subscribers
    /// </summary>
    /// <param name="notification">The notification</param>
    private void SendNotification(IOpcUaNotification notification)
    {
      // Notify Viewers and Server
      var subscriberManagementService = (m_ServiceFactory as ServiceFactory)?.GetService(typeof(ISubscriberManagementService)) as ISubscriberManagementService;
      // No factory, no subscriber service or no subscribers means the notification is dropped
      // without error.
      var subscribers = subscriberManagementService?.GetResponsibleSubscribers(notification);
      if (subscribers == null || !subscribers.Any())
      {
        return;
      }

      Action action = () =>
      {
        foreach (var subscriber in subscribers)
        {
          subscriber.Notify(notification);
        }
      };

      // Subscribers are UI code, so the call is marshalled to the synchronizer's thread when it
      // comes from another thread; Invoke blocks until they are done.
      if (m_ThreadSynchronizer.InvokeRequired)
      {
        m_ThreadSynchronizer.Invoke(action, null);
      }
      else
      {
        action();
      }
    }

    /// <summary>
    /// Removes the client interface list handler
    /// </summary>
    /// <param name="objectId">Core object id</param>
    private void RemoveClientInterfaceListHandler(string objectId)
    {
      if (m_ClientInterfaceListHandler == null)
      {
        return;
      }

      IInterfaceListHandler objectExists;
      // Remove is called only for a known id, so an unknown id is ignored.
      var succeeded = m_ClientInterfaceListHandler.TryGetListByCoreObjectId(objectId, out objectExists);
      if (succeeded)
      {
        m_ClientInterfaceListHandler.Remove(objectId);
      }
    }
  }
}
