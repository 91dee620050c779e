// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public class TypeId : IEquatable<TypeId>
    {
        public static readonly TypeId InvalidId = default(TypeId);

        private static readonly Dictionary<string, TypeId> s_Ids = new Dictionary<string, TypeId>();

        private TypeId(string name, int id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; }

        public int Id { get; }

        public static TypeId Of(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name ?? string.Empty, out TypeId typeId))
                {
                    typeId = new TypeId(name, s_Ids.Count + 1);
                    s_Ids[name ?? string.Empty] = typeId;
                }
                return typeId;
            }
        }

        public override string ToString() => Name;

        public TypeId(int id, string fullName)
        {
            Id = id;
            FullName = fullName;
        }

        public string FullName { get; }

        public static implicit operator TypeId(string name) => name == null ? null : new TypeId(name);

        public TypeId(string name)
        {
            Name = name;
        }

        public bool Equals(TypeId other) => !ReferenceEquals(other, null) && string.Equals(Name, other.Name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is TypeId other && Equals(other);

        public override int GetHashCode() => Name == null ? 0 : Name.GetHashCode();

        public static bool operator ==(TypeId a, TypeId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(TypeId a, TypeId b) => !(a == b);
    }
}
