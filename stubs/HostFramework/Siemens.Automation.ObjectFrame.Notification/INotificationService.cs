// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface INotificationService
    {
        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject coreObject, NotificationHandler handler);
        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, TypeId typeId, NotificationHandler handler);
        void UnsubscribeNotification(NotificationId notificationId);
    }
}
