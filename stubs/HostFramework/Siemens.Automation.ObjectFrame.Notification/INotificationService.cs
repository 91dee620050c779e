// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface INotificationService
    {
        dynamic SubscribeNotification(params object[] args);
        dynamic UnsubscribeNotification(params object[] args);
    }
}
