// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IEvvazaEvents
    {
        void RegisterAttributeChanged(string attributeName, EventHandler<ConfigObjectEventArgs> handler);
    void UnregisterAttributeChanged(string attributeName, EventHandler<ConfigObjectEventArgs> handler);
    IEvvazaNotification SubscribeObjectNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, Action<NotificationType, IObjectChangesEvvaza> handler);
    }
}
