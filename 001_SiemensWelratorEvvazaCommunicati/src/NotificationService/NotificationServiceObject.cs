using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// Tracks attribute changes of one core object. It subscribes to the model service when the first
  /// listener arrives and unsubscribes when the last one leaves.
  /// </summary>
  internal class NotificationServiceObject : INotificationServiceObject
  {
    /// <summary>
    /// ObjectId of Core Object of which the notification is captured 
    /// </summary>
    internal ObjectId CoreObjectId { get; }

    /// <summary>
    /// Project Context to lookup an object instance
    /// </summary>
    private ICoreContext ProjectContext { get; }

    /// <summary>
    /// Notification Service contains handle for subscribing and unsubscribing notifications
    /// </summary>
    private INotificationService NotificationService { get; }

    /// <summary>
    /// Notification for Reading attribute changes
    /// </summary>
    private NotificationId ReadNotificationId { get; set; }

    /// <summary>
    /// Notification for Writing attribute changes
    /// </summary>
    private NotificationId WriteNotificationId { get; set; }

    /// <summary>
    /// Notification for Deletion 
    /// </summary>
    private NotificationId ObjectDeletedNotificationId { get; set; }

    /// <summary>
    /// There are no "open" notifications to this ProjectObject
    /// </summary>
    public bool HasRegisteredEvents
    {
      get { return InternalObjectChanged != null; }
    }

    /// <summary>
    /// Event signaling an object change on Notification Service object.
    /// </summary>
    private event System.EventHandler<NotificationEventArgs> InternalObjectChanged;

    /// <summary>
    /// Instantiates a new instance of this class, which is used to store object based notifications and fires the corresponding events
    /// </summary>
    internal NotificationServiceObject(INotificationService notificationService, ICoreContext coreContext, ICoreObject coreObject)
    {
      NotificationService = notificationService;
      ProjectContext = coreContext;
      CoreObjectId = coreObject.Id;
    }

    /// <summary>
    /// Securing the events to be fired by this ProjectObject, by subscribing to the notification service
    /// </summary>
    private void RegisterForNotification()
    {
      if (NotificationService == null)
        return;

      // The object is looked up each time the first listener attaches. If it no longer exists, no
      // subscription is made and the listeners never fire.
      var coreObject = ProjectContext.LookupInstance(CoreObjectId);

      if (coreObject == null)
        return;

      // Only read and write attribute subscriptions are made. The deletion id is never assigned
      // here and is skipped on unregister while it stays InvalidId.
      ReadNotificationId = NotificationService.SubscribeNotification(NotificationType.Read, ModelChangeTypes.Attribute | ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved | ModelChangeTypes.ObjectName, coreObject, ReadAttributeChangedNotificationHandler);
      WriteNotificationId = NotificationService.SubscribeNotification(NotificationType.Write, ModelChangeTypes.Attribute | ModelChangeTypes.LinkModified | ModelChangeTypes.LinkRemoved | ModelChangeTypes.ObjectName, coreObject, WriteAttributeChangedNotificationHandler);
    }

    /// <summary>
    /// Unsecure the events to be fired by this ProjectObject, by subscribing to the notification service
    /// </summary>
    private void UnRegisterForNotification()
    {
      if (NotificationService == null)
        return;

      // An id of InvalidId marks a subscription that was never made, for example when the lookup
      // returned null.
      if (ReadNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(ReadNotificationId);

      if (WriteNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(WriteNotificationId);

      if (ObjectDeletedNotificationId != NotificationId.InvalidId)
        NotificationService.UnsubscribeNotification(ObjectDeletedNotificationId);

    }

    /// <summary>
    /// Essentially to indicate to subscribed clients that something changed
    /// 
    /// After the events are fired, the corresponding notifications for Section "Model Info" 
    /// in document "internal/DPG_NotificationHandling_EngSi4_v1.0_Decide.docx"
    /// have to be unsecured - there is currently no one listening.
    /// </summary>
    public event EventHandler<NotificationEventArgs> ObjectChanged
    {
      add
      {
        if (InternalObjectChanged == null)
          RegisterForNotification();

        InternalObjectChanged += value;
      }

      remove
      {
        InternalObjectChanged -= value;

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
      // This subscription also delivers link and name changes. Only attribute changes are
      // forwarded.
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
      if (!notificationType.HasFlag(NotificationType.Write) || !modelChangeTypes.HasFlag(ModelChangeTypes.Attribute))
        return;

      AttributeChangeNotificationHandler(WriteNotificationId, notificationType, modelChanges);
    }

    /// <summary>
    /// Notification handler for model attribute changes
    /// </summary>
    private void AttributeChangeNotificationHandler(NotificationId notificationId, NotificationType notificationType, IModelChanges modelChanges)
    {
      IEnumerable<ObjectId> objectids = modelChanges.GetChangedObjects(notificationId);
      // Only the first reported object is read. First throws if the notification lists no objects.
      var objectChanges = modelChanges.GetObjectChanges(objectids.First());
      if (!objectChanges.IsAttributesChanged)
        return;

      IAttributeChange[] changedAttributes = objectChanges.GetChangedAttributes().ToArray();
      // An empty attribute list fires nothing, so listeners see only real changes.
      if (changedAttributes.Length > 0)
      {
        // The key is this object's id rather than the reported id, which keeps
        // ContainsIdOfInterest matching for this object.
        var attributeChange = new Dictionary<ObjectId, IEnumerable<IAttributeChange>> { { CoreObjectId, changedAttributes } };
        FireNotification(new NotificationChangedEventArgs(attributeChange, notificationType, ModelChangeTypes.Attribute));
      }
    }

    protected void FireNotification(NotificationChangedEventArgs args)
    {
      // A null args object becomes an empty one with type and kind zero, so handlers never receive
      // null.
      args = args ?? new NotificationChangedEventArgs(null, 0, 0);
      InternalObjectChanged?.Invoke(this, args);
    }
  }
}
