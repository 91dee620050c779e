// Part of the stand-in for the host framework.
namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>Called for a change a subscription asked for.</summary>
    public delegate void NotificationHandler(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges);
}
