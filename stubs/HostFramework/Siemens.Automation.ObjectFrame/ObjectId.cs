// Part of the stand-in for the host framework.
using System;
using System.Globalization;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The id of a core object in its project; <see cref="Null"/> stands for none.</summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        public static readonly ObjectId Null = default(ObjectId);

        public ObjectId(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public static ObjectId Parse(string text) => new ObjectId(long.Parse(text, CultureInfo.InvariantCulture));

        public bool Equals(ObjectId other) => Value == other.Value;

        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);

        public override int GetHashCode() => Value.GetHashCode();

        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);

        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }
}
