// Part of the stand-in for the host framework.
using System;
using System.Globalization;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>An OPC UA node id: namespace index, identifier type and identifier ("ns=1;i=5" / "ns=1;s=Name").</summary>
    public class NodeId
    {
        /// <summary>
        /// Parses and prints node ids as text such as "ns=1;i=5". A missing "ns=" prefix gives
        /// index 0, and an unknown prefix gives a string id of the whole rest. Equality and hashing
        /// compare the printed text, which leaves out index 0, so "ns=0;i=5" and "i=5" are equal.
        /// </summary>
        public enum IdentifierType
        {
            Guid,
            Numeric,
            Opaque,
            String,
        }

        public NodeId()
        {
        }

        public NodeId(ushort namespaceIndex, object value)
        {
            GlobalNSIndex = namespaceIndex;
            LocalNSIndex = namespaceIndex;
            Value = value;
            IdType = value is uint || value is int ? IdentifierType.Numeric : value is Guid ? IdentifierType.Guid : value is byte[] ? IdentifierType.Opaque : IdentifierType.String;
        }

        public NodeId(IdentifierType idType, int globalNamespaceIndex, int localNamespaceIndex, object value)
        {
            IdType = idType;
            GlobalNSIndex = (ushort)globalNamespaceIndex;
            LocalNSIndex = (ushort)(localNamespaceIndex < 0 ? globalNamespaceIndex : localNamespaceIndex);
            Value = value;
        }

        public static NodeId Parse(string text, UaNodeSet nodeSet) => Parse(text);

        public ushort GlobalNSIndex { get; set; }

        public ushort LocalNSIndex { get; set; }

        public IdentifierType IdType { get; set; }

        public object Value { get; set; }

        public static NodeId Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            ushort ns = 0;
            string rest = text;
            if (text.StartsWith("ns=", StringComparison.Ordinal))
            {
                int semicolon = text.IndexOf(';');
                ns = ushort.Parse(text.Substring(3, semicolon - 3), CultureInfo.InvariantCulture);
                rest = text.Substring(semicolon + 1);
            }
            string id = rest.Length > 2 ? rest.Substring(2) : rest;
            switch (rest.Length > 1 ? rest.Substring(0, 2) : string.Empty)
            {
                case "i=":
                    return new NodeId(ns, uint.Parse(id, CultureInfo.InvariantCulture));
                case "g=":
                    return new NodeId(ns, Guid.Parse(id));
                case "b=":
                    return new NodeId(ns, Convert.FromBase64String(id));
                case "s=":
                    return new NodeId(ns, id);
                default:
                    return new NodeId(ns, rest);
            }
        }

        public override string ToString()
        {
            return (GlobalNSIndex != 0 ? "ns=" + GlobalNSIndex.ToString(CultureInfo.InvariantCulture) + ";" : string.Empty) + Identifier;
        }

        /// <summary>The identifier with its type, without the namespace ("i=5", "s=Name").</summary>
        public string Identifier
        {
            get
            {
                switch (IdType)
                {
                    case IdentifierType.Numeric:
                        return "i=" + Value;
                    case IdentifierType.Guid:
                        return "g=" + Value;
                    case IdentifierType.Opaque:
                        return "b=" + Convert.ToBase64String(Value as byte[] ?? new byte[0]);
                    default:
                        return "s=" + Value;
                }
            }
        }

        public override bool Equals(object obj) => obj is NodeId other && other.ToString() == ToString();

        public override int GetHashCode() => ToString().GetHashCode();
    }
}
