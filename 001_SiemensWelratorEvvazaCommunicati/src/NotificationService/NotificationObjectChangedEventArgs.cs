using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// Class is used to get the details regarding object creation and deletion messages
  /// </summary>
  internal class NotificationObjectChangedEventArgs : NotificationEventArgs
  {
    /// <summary>
    /// Dictionary of tuple containing the change reason - control, value and status
    /// </summary>
    public IDictionary<ObjectId, IObjectChanges> ChangedData { get; private set; }

    /// <summary>
    /// Instantiates a new instance of this class, which is used to store DPG notification events
    /// </summary>
    public NotificationObjectChangedEventArgs(IDictionary<ObjectId, IObjectChanges> changedData, NotificationType notificationType, ModelChangeTypes modelChangeTypes)
      : base(notificationType, modelChangeTypes)
    {
      ChangedData = changedData;
    }

    /// <summary>
    /// Check if one of the ids contained in this event args is targeted for the given id
    /// </summary>
    internal override bool ContainsIdOfInterest(ObjectId id)
    {
      // Args built without a dictionary fall back to the base rule and match no id, so a null map
      // means nothing of interest rather than an exception.
      if (ChangedData == null)
        return base.ContainsIdOfInterest(id);

      // Matching is by key only: an id whose entry holds no change details still counts as of
      // interest.
      return ChangedData.ContainsKey(id);
    }
  }
}
