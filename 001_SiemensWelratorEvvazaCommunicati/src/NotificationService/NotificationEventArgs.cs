using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// Class is used to get the details regarding the notificaitions
  /// </summary>
  internal class NotificationEventArgs : EventArgs
  {
    /// <summary>
    /// Notification type 
    /// </summary>
    public NotificationType NotificationType { get; private set; }

    /// <summary>
    /// Model change type - object name, attribute, structure etc
    /// </summary>
    public ModelChangeTypes ModelChangeTypes { get; private set; }

    /// <summary>
    /// Instantiates a new instance of this class, which is used to store DPG notification events
    /// </summary>
    public NotificationEventArgs(NotificationType notificationType, ModelChangeTypes modelChangeTypes)
    {
      NotificationType = notificationType;
      ModelChangeTypes = modelChangeTypes;
    }

    /// <summary>
    /// Check if the given id is to be processed
    /// </summary>
    internal virtual bool ContainsIdOfInterest(ObjectId id)
    {
      // Subclasses that carry changed data override this. A bare args object never matches any id,
      // so listeners filtering by id ignore it.
      return false;
    }
  }
}
