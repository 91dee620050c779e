// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public struct MemberID : IEquatable<MemberID>
    {
        public MemberID(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public bool Equals(MemberID other) => Id == other.Id;

        public override bool Equals(object obj) => obj is MemberID other && Equals(other);

        public override int GetHashCode() => Id;

        public static bool operator ==(MemberID left, MemberID right) => left.Equals(right);

        public static bool operator !=(MemberID left, MemberID right) => !left.Equals(right);

        public dynamic HasIndices { get; set; }

        public dynamic IsArrayElement { get; set; }

        public dynamic LastIndex { get; set; }
    }
}
