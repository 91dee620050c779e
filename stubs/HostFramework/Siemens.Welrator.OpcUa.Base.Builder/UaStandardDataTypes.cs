// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    /// <summary>
    /// The OPC UA built-in types i=1 (Boolean) to i=13 (DateTime), by their OPC UA names and by the names of the
    /// controller's types they stand for (the same table the nodeset reader uses).
    /// </summary>
    public static class UaStandardDataTypes
    {
        private static readonly string[] s_UaNames = { "Boolean", "SByte", "Byte", "Int16", "UInt16", "Int32", "UInt32", "Int64", "UInt64", "Float", "Double", "String", "DateTime" };

        private static readonly string[] s_PlcNames = { "Bool", "SInt", "USInt", "Int", "UInt", "DInt", "UDInt", "LInt", "ULInt", "Real", "LReal", "WString", "LDT" };

        /// <summary>The node id of the built-in type of a name (an OPC UA name or a controller type; a string's length is left out); null for another name.</summary>
        public static NodeId Find(string name)
        {
            string baseName = (name ?? string.Empty).Split('[')[0].Trim();
            if (baseName.Equals("String", StringComparison.OrdinalIgnoreCase))
            {
                baseName = "WString";
            }
            int index = Array.FindIndex(s_UaNames, n => n.Equals(baseName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                index = Array.FindIndex(s_PlcNames, n => n.Equals(baseName, StringComparison.OrdinalIgnoreCase));
            }
            return index < 0 ? null : new NodeId(0, (uint)(index + 1));
        }

        /// <summary>The OPC UA name of a built-in type's node id; null for another id.</summary>
        public static string NameOf(NodeId id)
        {
            if (id == null || id.GlobalNSIndex != 0 || !(id.Value is uint number) || number < 1 || number > s_UaNames.Length)
            {
                return null;
            }
            return s_UaNames[number - 1];
        }

        public static bool IsStandard(NodeId id) => NameOf(id) != null;

        /// <summary>The controller's type a built-in type stands for, by the type's number; null for another number.</summary>
        public static string PlcNameOf(uint number) => number >= 1 && number <= s_PlcNames.Length ? s_PlcNames[number - 1] : null;

        public static string[] UaNames => s_UaNames.ToArray();
    }
}
