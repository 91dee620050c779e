// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>The id of a subscription; <see cref="InvalidId"/> stands for none.</summary>
    public struct NotificationId : IEquatable<NotificationId>
    {
        public static readonly NotificationId InvalidId = default(NotificationId);

        public NotificationId(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public bool Equals(NotificationId other) => Value == other.Value;

        public override bool Equals(object obj) => obj is NotificationId other && Equals(other);

        public override int GetHashCode() => Value;

        public static bool operator ==(NotificationId a, NotificationId b) => a.Equals(b);

        public static bool operator !=(NotificationId a, NotificationId b) => !a.Equals(b);
    }
}
