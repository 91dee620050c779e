// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public struct NotificationId : IEquatable<NotificationId>
    {
        public NotificationId(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public static readonly NotificationId InvalidId = new NotificationId(0);

        public static bool operator ==(NotificationId left, NotificationId right) => left.Id == right.Id;

        public static bool operator !=(NotificationId left, NotificationId right) => left.Id != right.Id;

        public override bool Equals(object obj) => obj is NotificationId other && other.Id == Id;

        public override int GetHashCode() => Id;

        public int Value => Id;

        public bool Equals(NotificationId other) => Value == other.Value;
    }
}
