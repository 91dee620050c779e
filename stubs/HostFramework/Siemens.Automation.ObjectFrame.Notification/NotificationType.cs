// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public enum NotificationType
    {
        Add,
        Edit,
        ExternalChanges,
        Read,
        SomethingChanged,
        SomethingReadingChanged,
        SomethingWillChange,
        Transaction,
        Write,
        Set,
        Undo,
    }
}
