/*
 * Wraps one core object and exposes its name, deletion, block interface and library update changes
 * as ordinary .NET events. Each underlying service is looked up on first use and cached in a
 * field. Except for NameChanged, every event subscribes to its underlying source only when its
 * first handler is added and unsubscribes when its last handler is removed, so an idle wrapper
 * holds no subscriptions. The forwarding handlers filter before raising: block changes pass only
 * for attribute creation, and library deletions pass only when the controller target matches this
 * object's target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Events;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.Tech.TmBase.Utilities;

namespace Siemens.Welrator.Tech.TmBase.Common
{
  /// <summary>
  /// Provides HW independent events for easy subscribing/unsubscribing.
  /// </summary>
  [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
  [SuppressMessage(Constants.MicrosoftVisibility, Constants.Ca1051PublicPropertiesAreNotSupported, Justification = Constants.AutomaticallyGenerated)]
  [SuppressMessage(Constants.MicrosoftGeneral, Constants.Ca1063ImplementIDisposableCorrectly, Justification = Constants.ExcMsgIgnored)]
  public class CoreObjectNotifications
  {
    /// <summary>
    /// Creates a new instance of the <see cref="CoreObjectNotifications"/> class.
    /// </summary>
    /// <param name="coreObject">The core object whose changes are notified.</param>
    [SuppressMessage(Constants.MicrosoftDesignRules, Constants.Ca1062ValidateArgumentsOfPublicMethods, Justification = Constants.PreConditionAssertMsg)]
    public CoreObjectNotifications(ICoreObject coreObject)
    {
      m_CoreObject = coreObject;
    }
    private readonly ICoreObject m_CoreObject;
    private IPropertyAdapter m_NameProperty;

    /// <summary>
    /// Is raised when the name of the core object is changed.
    /// </summary>
    public event EventHandler<PropertyAdapterUpdateEventArgs> NameChanged
    {
      add
      {
        // Handlers go straight onto the adapter's own event, so no first/last bookkeeping is
        // needed and the sender seen by subscribers is the adapter, not this wrapper.
        NameProperty.PropertyChanged += value;
      }

      remove
      {
        NameProperty.PropertyChanged -= value;
      }
    }

    private IPropertyAdapter NameProperty
    {
      get
      {
        if (m_NameProperty == null)
        {
          // The name adapter is fetched from the property container by the full attribute key the
          // first time NameChanged is subscribed or unsubscribed, then reused.
          m_NameProperty = m_CoreObject.GetService<IPropertyContainer>()["Siemens.Automation.ObjectFrame.ICoreAttributes.Name"];
        }
        return m_NameProperty;
      }
    }

    private INotificationService m_Service;

    /// <summary>
    /// Resolved from the object's persistence on first use and cached; both the Deleted add and
    /// remove paths go through it.
    /// </summary>
    private INotificationService NotificationService => m_Service ?? (m_Service = (INotificationService)m_CoreObject.Persistence.GetService(typeof(INotificationService)));

    /// <summary>
    /// Is raised when the core object is deleted.
    /// </summary>
    public event CoreObjectEventHandler Deleted
    {
      add
      {
        // Only the first handler creates a notification subscription; its id is stored so the last
        // remove can cancel it.
        if (m_Deleted == null)
        {
          var notificationId = NotificationService.SubscribeNotification(NotificationType.Object, ModelChangeTypes.Deleted, m_CoreObject, ObjectDeleted);
          // Dictionary.Add throws on a duplicate key; the key is added only while no handler
          // exists and removed once none is left, so at most one entry is held.
          m_SubscribedNotifications.Add(ModelChangeTypes.Deleted, notificationId);
        }
        m_Deleted += value;
      }

      remove
      {
        m_Deleted -= value;
        if (m_Deleted == null)
        {
          // Runs once the last handler is gone: the stored id cancels the subscription and the
          // entry is dropped so a later add can subscribe again.
          NotificationService.UnsubscribeNotification(m_SubscribedNotifications[ModelChangeTypes.Deleted]);
          m_SubscribedNotifications.Remove(ModelChangeTypes.Deleted);
        }
      }
    }
    private CoreObjectEventHandler m_Deleted;
    private readonly Dictionary<ModelChangeTypes, NotificationId> m_SubscribedNotifications = new Dictionary<ModelChangeTypes, NotificationId>();
    private void ObjectDeleted(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges)
    {
      // Called back by the notification service; the event is re-raised with this wrapper as
      // sender and the wrapped core object in the arguments.
      m_Deleted(this, new CoreObjectEventArgs(m_CoreObject));
    }

    private IEventManagement m_BlockEventManagement;
    /// <summary>
    /// Is raised when the interface of the block is changed.
    /// </summary>
    public event EventHandler<ChangedEventArgs> BlockInterfaceChanged
    {
      add
      {
        if (m_BlockInterfaceChanged == null)
        {
          // The first handler hooks OnBlockChanged onto the member data view's event management;
          // later handlers only join the delegate.
          BlockEventManagement.Changed += OnBlockChanged;
        }
        m_BlockInterfaceChanged += value;
      }

      remove
      {
        m_BlockInterfaceChanged -= value;
        if (m_BlockInterfaceChanged == null)
        {
          BlockEventManagement.Changed -= OnBlockChanged;
        }
      }
    }
    private EventHandler<ChangedEventArgs> m_BlockInterfaceChanged;
    private void OnBlockChanged(object sender, ChangedEventArgs changedEventArgs)
    {
      if (m_BlockInterfaceChanged == null)
      {
        return;
      }
      // Filter the events. Only the added and deleted(reserved old variable and immediate declaration) of the members will be triggered.
      if (changedEventArgs.ChangedProperty == MemberProperty.Attributes && ((SingleEventArgs)changedEventArgs).EventCause == EventCause.Create)
      {
        // Unlike the other events, the original sender is passed through unchanged.
        m_BlockInterfaceChanged(sender, changedEventArgs);
      }
    }
    /// <summary>
    /// Fetched through the block interface service lookup on first use and cached.
    /// </summary>
    private IEventManagement BlockEventManagement => m_BlockEventManagement ?? (m_BlockEventManagement = m_CoreObject.GetBlockInterfaceService<IMemberDataView>());

    private IMDDServiceFactory m_MddServiceFactory;
    /// <summary>
    /// Is raised when a library update on the core object is made.
    /// </summary>
    public event EventHandler<EventArgs> LibraryUpdating
    {
      add
      {
        if (m_LibraryUpdating == null)
        {
          // LibraryUpdating listens to OnLibElementDeletedEvent, while LibraryUpdated below
          // listens to LibElementDeletedEvent on the same factory.
          MddServiceFactory.OnLibElementDeletedEvent += OnLibElementDeleted;
        }
        m_LibraryUpdating += value;
      }

      remove
      {
        m_LibraryUpdating -= value;
        if (m_LibraryUpdating == null)
        {
          MddServiceFactory.OnLibElementDeletedEvent -= OnLibElementDeleted;
        }
      }
    }
    private EventHandler<EventArgs> m_LibraryUpdating;
    private void OnLibElementDeleted(object sender, LibElementDeletedArgs libElementDeletedArgs)
    {
      if (m_LibraryUpdating == null)
      {
        return;
      }
      // Deletions for other controller targets are ignored; the deletion arguments are forwarded
      // as plain EventArgs.
      if (m_CoreObject.GetTarget() == libElementDeletedArgs.ControllerTarget)
      {
        m_LibraryUpdating(this, libElementDeletedArgs);
      }
    }

    /// <summary>
    /// Is raised when a library update on the core object is done.
    /// </summary>
    public event EventHandler<EventArgs> LibraryUpdated
    {
      add
      {
        if (m_LibraryUpdated == null)
        {
          // Same first-subscriber pattern as LibraryUpdating, but bound to the factory's other
          // deletion event.
          MddServiceFactory.LibElementDeletedEvent += LibElementDeleted;
        }
        m_LibraryUpdated += value;
      }

      remove
      {
        m_LibraryUpdated -= value;
        if (m_LibraryUpdated == null)
        {
          MddServiceFactory.LibElementDeletedEvent -= LibElementDeleted;
        }
      }
    }
    private EventHandler<EventArgs> m_LibraryUpdated;
    private void LibElementDeleted(object sender, LibElementDeletedArgs libElementDeletedArgs)
    {
      if (m_LibraryUpdated == null)
      {
        return;
      }
      if (m_CoreObject.GetTarget() == libElementDeletedArgs.ControllerTarget)
      {
        m_LibraryUpdated(this, libElementDeletedArgs);
      }
    }
    private IMDDServiceFactory MddServiceFactory
    {
      get
      {
        // The factory DLC is loaded by its full type name once and then shared by both library
        // events, so their subscribe and unsubscribe calls hit the same instance.
        return m_MddServiceFactory ?? (m_MddServiceFactory = m_CoreObject.LoadDlc<IMDDServiceFactory>("Siemens.Welrator.PlcLanguages.BlockLogic.MDDServiceFactory"));
      }
    }

  }
}
