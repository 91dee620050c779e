// Part of the stand-in for the host framework.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The id of a core object, written as "{ttttttt-nnnn}" (table, number).</summary>
    public sealed class ObjectId : IEquatable<ObjectId>
    {
        private static readonly Regex s_Format = new Regex(@"^\{([0-9]{7})-([0-9]{4,})\}$");

        public ObjectId(int table, int number)
        {
            Table = table;
            Number = number;
        }

        public int Table { get; }

        public int Number { get; }

        public static bool TryParse(string text, out ObjectId objectId)
        {
            objectId = null;
            Match match = s_Format.Match(text ?? string.Empty);
            if (!match.Success || !int.TryParse(match.Groups[2].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int number))
            {
                return false;
            }
            objectId = new ObjectId(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture), number);
            return true;
        }

        public static ObjectId Parse(string text)
        {
            if (!TryParse(text, out ObjectId objectId))
            {
                throw new FormatException("No object id: " + text);
            }
            return objectId;
        }

        public bool Equals(ObjectId other) => !ReferenceEquals(other, null) && other.Table == Table && other.Number == Number;

        public override bool Equals(object obj) => Equals(obj as ObjectId);

        public override int GetHashCode() => Table * 397 ^ Number;

        public override string ToString() => "{" + Table.ToString("D7", CultureInfo.InvariantCulture) + "-" + Number.ToString("D4", CultureInfo.InvariantCulture) + "}";

        public static readonly ObjectId Null = default(ObjectId);

        private readonly string m_Value;

        public ObjectId(string value)
        {
            m_Value = value;
        }

        public ObjectId(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
    }
}
