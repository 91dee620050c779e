// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>The id of a meta type of core objects, compared by its name.</summary>
    public struct TypeId : IEquatable<TypeId>
    {
        public static readonly TypeId InvalidId = default(TypeId);

        public TypeId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Equals(TypeId other) => string.Equals(Name, other.Name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is TypeId other && Equals(other);

        public override int GetHashCode() => Name == null ? 0 : Name.GetHashCode();

        public static bool operator ==(TypeId a, TypeId b) => a.Equals(b);

        public static bool operator !=(TypeId a, TypeId b) => !a.Equals(b);

        public override string ToString() => Name ?? string.Empty;
    }
}
