// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface INotificationService
    {
        NotificationId SubscribeNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, object target, NotificationDelegate handler);
        void UnsubscribeNotification(NotificationId notificationId);
    }
}
