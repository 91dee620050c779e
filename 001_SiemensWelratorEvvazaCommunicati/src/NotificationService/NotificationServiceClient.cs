using System.Collections.Generic;
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// This class acts as proxy for Notification Service and is responsible for handling Notifications, for any given Object or a group of Object
  /// of the same Meta TypeId.
  /// 
  /// Notification Service Client is built on the new Notification Service which has changed anit Patterns but intentionally it's not shown 
  /// to the client. Handling all kinds of notification based on individual objects or group of objects (ref to a particular Id).
  /// </summary>
  internal sealed class NotificationServiceClient : INotificationServiceClient, IDlc
  {
    /// <summary>
    /// Notification table for specific Core Module Object
    /// </summary>
    private readonly IDictionary<ObjectId, INotificationServiceObject> m_CoreObjectNotifications;

    /// <summary>
    /// Notification table for specific Meta type Object    
    /// </summary>
    private readonly IDictionary<TypeId, INotificationServiceObject> m_TypeNotifications;

    /// <summary>
    /// Both fields stay null until PostAttach runs. Objects created before that get a null service
    /// and never subscribe.
    /// </summary>
    private INotificationService m_NotificationService;
    private ICoreContext m_ProjectContext;

    /// <summary>
    /// Instantiates a new object of Notification service Client implemented for DPG communciations.
    /// </summary>
    public NotificationServiceClient()
    {
      m_CoreObjectNotifications = new Dictionary<ObjectId, INotificationServiceObject>();
      m_TypeNotifications = new Dictionary<TypeId, INotificationServiceObject>();
    }

    /// <summary>
    /// To add any registered event on a given core object
    /// </summary>
    public void Add(ICoreObject coreObject, EventHandler<NotificationEventArgs> delegateMethod)
    {
      if (coreObject == null)
        throw new ArgumentNullException(nameof(coreObject));

      INotificationServiceObject notificationObject;
      // There is one notification object per core object id, shared by every listener of that
      // object.
      if (m_CoreObjectNotifications.ContainsKey(coreObject.Id))
        notificationObject = m_CoreObjectNotifications[coreObject.Id];
      else
      {
        // The service and context are captured now. Objects made before PostAttach keep null
        // references even after attach succeeds.
        notificationObject = new NotificationServiceObject(m_NotificationService, m_ProjectContext, coreObject);
        m_CoreObjectNotifications.Add(coreObject.Id, notificationObject);
      }
      notificationObject.ObjectChanged += delegateMethod;
    }

    /// <summary>
    /// To add any registered event on a given core object of any TypeId
    /// </summary>
    public void Add(TypeId typeId, EventHandler<NotificationEventArgs> delegateMethod)
    {
      // InvalidId is rejected as if it were a null argument, since it cannot key a type
      // subscription.
      if (typeId == TypeId.InvalidId)
        throw new ArgumentNullException(nameof(typeId));

      INotificationServiceObject notificationObject;
      if (m_TypeNotifications.ContainsKey(typeId))
        notificationObject = m_TypeNotifications[typeId];
      else
      {
        // There is one notification object per type id, so many listeners share one set of model
        // subscriptions.
        notificationObject = new NotificationServiceObjectTypeId(m_NotificationService, typeId);
        m_TypeNotifications.Add(typeId, notificationObject);
      }
      notificationObject.ObjectChanged += delegateMethod;
    }

    /// <summary>
    /// To remove attached notifications for Core Module Object for given Type
    /// </summary>
    public bool Remove(TypeId typeId, EventHandler<NotificationEventArgs> delegateMethod)
    {
      return RemoveObject(typeId, delegateMethod);
    }

    /// <summary>
    /// To remove attached notifications for Core Module Object
    /// </summary>
    public bool Remove(ICoreObject coreObject, EventHandler<NotificationEventArgs> delegateMethod)
    {
      return RemoveObject(coreObject, delegateMethod);
    }

    /// <summary>
    /// To remove attached notifications from Core Module Object
    /// </summary>
    private bool RemoveObject(ICoreObject removeCoreObject, EventHandler<NotificationEventArgs> delegateMethod)
    {
      // Removing from an object with no entry returns false. An entry that exists returns true
      // even if the handler was never attached.
      if (!m_CoreObjectNotifications.ContainsKey(removeCoreObject.Id))
        return false;
      INotificationServiceObject removeObject = m_CoreObjectNotifications[removeCoreObject.Id];
      // The event remove accessor releases model subscriptions when this was the last handler. The
      // entry is dropped next so a later Add builds a fresh one.
      removeObject.ObjectChanged -= delegateMethod;

      //remove the notification object if it has no further events
      if (!removeObject.HasRegisteredEvents)
        m_CoreObjectNotifications.Remove(removeCoreObject.Id);

      return true;
    }
    
    /// <summary>
    /// To remove attached notifications from Core Module Object of a given Meta Id Type
    /// </summary>
    private bool RemoveObject(TypeId typeId, EventHandler<NotificationEventArgs> delegateMethod)
    {
      if (!m_TypeNotifications.ContainsKey(typeId))
        return false;

      INotificationServiceObject removeObject = m_TypeNotifications[typeId];
      removeObject.ObjectChanged -= delegateMethod;

      //remove the notification object if it has no further events
      if (!removeObject.HasRegisteredEvents)
        m_TypeNotifications.Remove(typeId);

      return true;
    }

    /// <summary>
    /// Attach only stores the context. The service and project context are resolved in PostAttach,
    /// after the manager finishes attaching.
    /// </summary>
    bool IDlc.Attach(IWorkingContext workingContext)
    {
      WorkingContext = workingContext;
      return true;
    }

    /// <summary>
    /// Hook the Notification Service
    /// </summary>
    private void SetNotificationService(IWorkingContext workingContext)
    {
      // Resolved once. Repeated PostAttach calls keep the first service.
      if (m_NotificationService != null)
        return;

      var dlc = workingContext.DlcManager.Load("Siemens.Automation.ObjectFrame.CorePersistence") as IServiceProvider;
      if (dlc == null)
        return;

      m_NotificationService = dlc.GetService(typeof(INotificationService)) as INotificationService;
      // The persistence module is unloaded right after the service is taken. The service reference
      // is kept beyond that.
      workingContext.DlcManager.Unload((IDlc)dlc);
    }

    /// <summary>
    /// Hook the Project Context
    /// </summary>
    private void SetProjectContext(IWorkingContext workingContext)
    {
      if (m_ProjectContext != null)
        return;

      // The same persistence module is loaded again here to get the project context, then
      // unloaded.
      var dlc = workingContext.DlcManager.Load("Siemens.Automation.ObjectFrame.CorePersistence") as ICorePersistence;
      if (dlc == null)
        return;

      m_ProjectContext = dlc.ProjectContext;
      workingContext.DlcManager.Unload((IDlc)dlc);
    }

    #region Implementation of IDlc
    public PreDetachResults CanUnload
    {
      get { return PreDetachResults.Success; }
    }

    public string ClassName
    {
      get { return typeof(NotificationServiceClient).FullName; }
    }

    public IDlc Clone(IWorkingContext workingContext)
    {
      // A clone is attached but not post-attached, so its service and context stay null until
      // PostAttach runs.
      var dlc = new NotificationServiceClient();
      ((IDlc)dlc).Attach(workingContext);
      return dlc;
    }

    public void Detach()
    {
    }

    public void PostAttach()
    {
      SetNotificationService(WorkingContext);
      SetProjectContext(WorkingContext);
    }

    public void PreDetach()
    {
    }

    public IWorkingContext WorkingContext { get; private set; }

    #endregion
  }
}
