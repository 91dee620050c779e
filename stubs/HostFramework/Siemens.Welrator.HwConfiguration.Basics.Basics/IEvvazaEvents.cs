// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public interface IEvvazaEvents
    {
        IEvvazaNotification SubscribeObjectNotification(NotificationType notificationType, ModelChangeTypes modelChangeTypes, Action<NotificationType, IObjectChangesEvvaza> handler);
    }
}
