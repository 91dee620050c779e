// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>When a subscriber is told of a change.</summary>
    [Flags]
    public enum NotificationType
    {
        Read = 1,
        Write = 2,
        Update = 4,
        Refresh = 8,
        Reset = 16,
        Changed = 32
    }
}
