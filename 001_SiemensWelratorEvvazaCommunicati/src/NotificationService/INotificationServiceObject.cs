using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.Evvaza.Communications;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications.NotificationService
{
    internal interface INotificationServiceObject
    {
        event System.EventHandler<NotificationEventArgs> ObjectChanged;
        bool HasRegisteredEvents { get; }
    }
}
