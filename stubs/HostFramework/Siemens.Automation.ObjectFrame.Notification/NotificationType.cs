// Part of the stand-in for the host framework.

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

        Read = 1,

        SomethingChanged,

        SomethingReadingChanged,

        SomethingWillChange,

        Transaction,
        Write = 2,
        Update = 4,
        Refresh = 8,
        Reset = 16,
        Changed = 32,
        Set,
        Undo
    }
}
