// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Notification
{
    public delegate void NotificationDelegate(NotificationType notificationType, ModelChangeTypes modelChangeTypes, IModelChanges modelChanges);
}
