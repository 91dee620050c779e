using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
  /// <summary>
  /// Class is used to get the details regarding the attribute change messages
  /// </summary>
  internal class NotificationChangedEventArgs : NotificationEventArgs
  {
    /// <summary>
    /// Dictionary of tuple containing the change reason - control, value and status
    /// </summary>
    public IDictionary<ObjectId, IEnumerable<IAttributeChange>> ChangedData { get; private set; }

    /// <summary>
    /// Instantiates a new instance of this class, which is used to store DPG notification events
    /// </summary>
    public NotificationChangedEventArgs(IDictionary<ObjectId, IEnumerable<IAttributeChange>> changedData, NotificationType notificationType, ModelChangeTypes modelChangeTypes)
      : base(notificationType, modelChangeTypes)
    {
      // ChangedData may be null; ContainsIdOfInterest then treats every id as not of interest.
      ChangedData = changedData;
    }

    /// <summary>
    /// Check if one of the ids contained in this event args is targeted for the given id
    /// </summary>
    internal override bool ContainsIdOfInterest(ObjectId id)
    {
      // A null map falls back to the base rule, which matches no id.
      if (ChangedData == null)
        return base.ContainsIdOfInterest(id);

      // A key with an empty attribute list still counts as a match.
      return ChangedData.ContainsKey(id);
    }
  }
}
