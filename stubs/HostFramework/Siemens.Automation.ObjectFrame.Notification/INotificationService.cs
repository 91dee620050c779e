// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface INotificationService
    {
        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, object target, NotificationDelegate handler);
        void UnsubscribeNotification(NotificationId notificationId);

        dynamic SubscribeNotification(params object[] args);

        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, ICoreObject coreObject, NotificationHandler handler);

        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, TypeId typeId, NotificationHandler handler);
    }
}
