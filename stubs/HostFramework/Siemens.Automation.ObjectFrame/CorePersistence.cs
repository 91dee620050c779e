// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Notification;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The persistence of the in-memory project: the context of its objects, serving the notification service.</summary>
    public class CorePersistence : IDlc, IServiceProvider
    {
        public NotificationService NotificationService { get; } = new NotificationService();

        public object GetService(Type serviceType)
        {
            if (serviceType.IsInstanceOfType(NotificationService))
            {
                return NotificationService;
            }
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
