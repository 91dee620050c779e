using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// Notification Class for group of object of same Meta Id which are being used in for communications.
  /// </summary>
  internal class NotificationServiceObjectTypeId : INotificationServiceObject
  {
    /// <summary>
    /// Type id of object for which object is created
    /// </summary>
    internal TypeId TypeId { get; private set; }

    /// <summary>
    /// Notification Service contains handle for subscribing and unsubscribing notifications
    /// </summary>
    private INotificationService NotificationService { get; set; }

    /// <summary>
    /// Notification for Reading attribute changes
    /// </summary>
    private NotificationId ReadNotificationId { get; set; }

    /// <summary>
    /// Notification for Writing attribute changes
    /// </summary>
    private NotificationId WriteNotificationId { get; set; }

    /// <summary>
    /// Notification for Update Object created changes
    /// </summary>
    private NotificationId UpdateBlObjectCreatedNotificationId { get; set; }

    /// <summary>
    /// Notification for Read Object deleted changes
    /// </summary>
    private NotificationId ReadObjectDeletedNotificationId { get; set; }

    /// <summary>
    /// Notification for Write Object deleted changes
    /// </summary>
    private NotificationId WriteObjectDeletedNotificationId { get; set; }

    /// <summary>
    /// Site to master online and master to site online event
    /// </summary>
    private NotificationId WriteLinkChangedNotificationId { get; set; }

    /// <summary>
    /// There are no "open" notifications to this ProjectObject
    /// </summary>
    public bool HasRegisteredEvents
    {
      // True while at least one listener is attached. The client uses this after a removal to
      // decide whether to drop this object from its table.
      get { return InternalObjectChanged != null; }
    }

    /// <summary>
    /// Event signaling an object change on Notification Service object.
    /// </summary>
    private event System.EventHandler<NotificationEventArgs> InternalObjectChanged;

    /// <summary>
    /// Instantiates a new instance of this class, which is used to store object based notifications and fires the corresponding events
    /// </summary>
    internal NotificationServiceObjectTypeId(INotificationService notificationService, TypeId typeId)
    {
      NotificationService = notificationService;
      TypeId = typeId;
    }

    /// <summary>
    /// Securing the events to be fired by this ProjectObject, by subscribing to the notification service
    /// </summary>
    private void RegisterForNotification()
    {
      if (NotificationService == null)
        return;

      // The read and write attribute subscriptions also ask for link and name changes, but their
      // handlers pass on only notifications flagged as Attribute.
      ReadNotificationId = NotificationService.SubscribeNotification(NotificationType.Read, ModelChangeTypes.Attribute | ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved | ModelChangeTypes.ObjectName, TypeId, ReadAttributeChangedNotificationHandler);
      WriteNotificationId = NotificationService.SubscribeNotification(NotificationType.Write, ModelChangeTypes.Attribute | ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved | ModelChangeTypes.ObjectName, TypeId, WriteAttributeChangedNotificationHandler);
      // Link changes on write get a separate subscription so that they arrive as object-changed
      // args carrying the full object changes, not only attribute lists.
      WriteLinkChangedNotificationId = NotificationService.SubscribeNotification(NotificationType.Write, ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved, TypeId, WriteLinkChangedNotificationHandler);
      ReadObjectDeletedNotificationId = NotificationService.SubscribeNotification(NotificationType.Read, ModelChangeTypes.ObjectDeleted, TypeId, ReadObjectDeletedNotificationHandler);
      // Object creation is subscribed through the Update notification type. Deletion is subscribed
      // only for Read; the write-deletion id is never assigned here.
      UpdateBlObjectCreatedNotificationId = NotificationService.SubscribeNotification(NotificationType.Update, ModelChangeTypes.ObjectCreated, TypeId, UpdateBlObjectCreatedNotificationHandler);
    }

    /// <summary>
    /// Unsecure the events to be fired by this ProjectObject, by subscribing to the notification service
    /// </summary>
    private void UnRegisterForNotification()
    {
      if (NotificationService == null)
        return;

      // Each id is checked against InvalidId, so ids that were never subscribed, such as the
      // unassigned write-deletion id, are skipped.
      if (ReadNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(ReadNotificationId);

      if (WriteNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(WriteNotificationId);

      if (ReadObjectDeletedNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(ReadObjectDeletedNotificationId);

      if (UpdateBlObjectCreatedNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(UpdateBlObjectCreatedNotificationId);

      if (WriteObjectDeletedNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(WriteObjectDeletedNotificationId);

      if (WriteLinkChangedNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(WriteLinkChangedNotificationId);
    }

    /// <summary>
    /// Essentially to indicate to subscribed clients that something changed
    /// 
    /// After the events are fired, the corresponding notifications for Section "Model Info" 
    /// in document "internal/DPG_NotificationHandling_EngSi4_v1.0_Decide.docx"
    /// have to be unsecured - there is currently no one listening.
    /// </summary>
    public event System.EventHandler<NotificationEventArgs> ObjectChanged
    {
      add
      {
        // The model service is subscribed only when the first listener arrives, so a type nobody
        // listens to costs no subscriptions.
        if (InternalObjectChanged == null)
          RegisterForNotification();

        InternalObjectChanged += value;
      }

      remove
      {
        InternalObjectChanged -= value;

        // Once the last listener is gone, every subscription held for this type is released. A
        // later add subscribes again with fresh ids.
        if (InternalObjectChanged == null)
          UnRegisterForNotification();
      }
    }

    /// <summary>
    /// Notification handler for altered Attribute
    /// This method is invoked and valid only in Online mode 
    /// </summary>
    private void ReadAttributeChangedNotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      // Both flags are checked because this subscription also delivers link and name changes,
      // which are not forwarded as attribute events.
      if (!notificationType.HasFlag(NotificationType.Read) || !modelChangeTypes.HasFlag(ModelChangeTypes.Attribute))
        return;
      AttributeChangeNotificationHandler(ReadNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for altered Attribute
    /// This method is invoked and valid only in Online mode 
    /// </summary>
    private void WriteAttributeChangedNotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      // Only the change kind is checked here. The notification type passed on is whatever the
      // service delivered for the write subscription.
      if (!modelChangeTypes.HasFlag(ModelChangeTypes.Attribute))
        return;

      AttributeChangeNotificationHandler(WriteNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for altered Link Add & Remove both
    /// This method is invoked and valid only in Online mode
    /// </summary>
    private void WriteLinkChangedNotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      // Fires when either link flag is set. The args then report both link flags together, so
      // listeners cannot tell which kind occurred.
      if (!modelChangeTypes.HasFlag(ModelChangeTypes.LinkModified) && !modelChangeTypes.HasFlag(ModelChangeTypes.LinkRemoved))
        return;

      LinkChangeNotificationHandler(WriteLinkChangedNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for deleted Object
    /// </summary>
    private void ReadObjectDeletedNotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      if (!modelChangeTypes.HasFlag(ModelChangeTypes.ObjectDeleted))
        return;

      ObjectDeletedNotificationHandler(ReadObjectDeletedNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for created Object
    /// </summary>
    private void UpdateBlObjectCreatedNotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      if (!modelChangeTypes.HasFlag(ModelChangeTypes.ObjectCreated))
        return;

      ObjectCreatedNotificationHandler(UpdateBlObjectCreatedNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for model attribute changes
    /// </summary>
    private void AttributeChangeNotificationHandler(NotificationId notificationId, NotificationType notificationType, IModelChanges modelChanges)
    {
      IEnumerable<ObjectId> changedObjectIds = modelChanges.GetChangedObjects(notificationId);
      var changedAttributes = new Dictionary<ObjectId, IEnumerable<IAttributeChange>>();
      // Every changed object of this type is visited. Only those with attribute changes go into
      // the map, so the map can be empty and is still fired.
      foreach (ObjectId id in changedObjectIds)
      {
        IObjectChanges objChanges = modelChanges.GetObjectChanges(id);
        if (objChanges.IsAttributesChanged)
        {
          IEnumerable<IAttributeChange> changedAttributesForId = objChanges.GetChangedAttributes();
          // Dictionary.Add throws on a duplicate key, so this relies on GetChangedObjects yielding
          // each id once.
          changedAttributes.Add(id, changedAttributesForId);
        }
      }
      FireNotification(new NotificationChangedEventArgs(changedAttributes, notificationType, ModelChangeTypes.Attribute));
    }

    /// <summary>
    /// Method to call object deleted notify
    /// </summary>
    private void ObjectDeletedNotificationHandler(NotificationId notificationId, NotificationType notificationType, IModelChanges modelChanges)
    {
      // The dictionary holds every object the notification reports, whether or not it has
      // attribute changes.
      FireNotification(new NotificationObjectChangedEventArgs(GetEffectedObjectDict(notificationId, modelChanges), notificationType, ModelChangeTypes.ObjectDeleted));
    }

    /// <summary>
    /// Method to call object created notify
    /// </summary>
    private void ObjectCreatedNotificationHandler(NotificationId notificationId, NotificationType notificationType, IModelChanges modelChanges)
    {
      FireNotification(new NotificationObjectChangedEventArgs(GetEffectedObjectDict(notificationId, modelChanges), notificationType, ModelChangeTypes.ObjectCreated));
    }

    /// <summary>
    /// Method to call link change notify
    /// </summary>
    private void LinkChangeNotificationHandler(NotificationId notificationId, NotificationType notificationType, IModelChanges modelChanges)
    {
      FireNotification(new NotificationObjectChangedEventArgs(GetEffectedObjectDict(notificationId, modelChanges), notificationType, ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved));
    }

    /// <summary>
    /// Prepare a dictionary that contains data effected by changes
    /// </summary>
    private static IDictionary<ObjectId, IObjectChanges> GetEffectedObjectDict(NotificationId notificationId, IModelChanges modelChanges)
    {
      // Entries come from the id given, so each handler reads only the objects of its own
      // subscription.
      IEnumerable<ObjectId> changedObjectIds = modelChanges.GetChangedObjects(notificationId);
      var changedObjects = new Dictionary<ObjectId, IObjectChanges>();
      foreach (ObjectId id in changedObjectIds)
      {
        IObjectChanges objChanges = modelChanges.GetObjectChanges(id);
        changedObjects.Add(id, objChanges);
      }
      return changedObjects;
    }

    protected void FireNotification(NotificationEventArgs args)
    {
      // A null args object is replaced with an empty attribute-change args of type and change kind
      // zero, so listeners never receive null.
      args = args ?? new NotificationChangedEventArgs(null, 0, 0);
      // The null-conditional call skips the raise when the last listener was removed between the
      // notification and this point.
      InternalObjectChanged?.Invoke(this, args);
    }
  }
}
