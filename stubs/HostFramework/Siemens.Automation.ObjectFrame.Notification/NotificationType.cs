// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public enum NotificationType
    {
        Object,
        Exact,
        Particle,

        Add,

        Edit,

        ExternalChanges,

        Read,

        SomethingChanged,

        SomethingReadingChanged,

        SomethingWillChange,

        Transaction,

        Write
    }
}
