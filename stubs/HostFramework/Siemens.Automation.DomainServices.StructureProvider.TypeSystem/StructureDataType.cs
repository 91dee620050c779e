// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Automation.DomainServices.StructureProvider.TypeSystem
{
    /// <summary>
    /// The data type of a structure item, read from its name: "Array[1..5] of T" an array, "String[n]" / "WString[n]"
    /// a string, the name of a user data type (a DataType object of the controller) a structure, else an elementary type.
    /// </summary>
    public class StructureDataType : IDataType
    {
        private static readonly Regex s_Array = new Regex(@"^Array\s*\[(?<bounds>[^\]]*)\]\s+of\s+(?<type>.+)$", RegexOptions.IgnoreCase);

        public StructureDataType(string name, CoreObject controller, bool structure = false)
        {
            Name = name.Trim();
            Match array = s_Array.Match(Name);
            if (array.Success)
            {
                IsArray = true;
                var bounds = array.Groups["bounds"].Value.Split(',').Select(b => b.Split(new[] { ".." }, System.StringSplitOptions.None))
                    .Select(b => new ArrayRankBound { Lower = int.Parse(b[0].Trim(), CultureInfo.InvariantCulture), Upper = int.Parse(b[b.Length - 1].Trim(), CultureInfo.InvariantCulture) }).ToList();
                Array = new ArrayType(new StructureDataType(array.Groups["type"].Value, controller), bounds);
                return;
            }
            string baseName = Name.Split('[')[0].Trim('"');
            if (baseName.Equals("String", System.StringComparison.OrdinalIgnoreCase) || baseName.Equals("WString", System.StringComparison.OrdinalIgnoreCase))
            {
                IsString = true;
                String = new NamedType(Name);
                return;
            }
            if (structure || controller?.Descendants().Any(d => d.IsTypeOf("DataType") && d.Name == baseName) == true)
            {
                IsStruct = true;
                Struct = new NamedType(baseName);
                return;
            }
            IsElementary = true;
            HasCtsDataType = true;
            CtsDataType = new NamedType(Name);
        }

        public string Name { get; }

        public bool IsElementary { get; }

        public bool IsString { get; }

        public bool IsStruct { get; }

        public bool IsArray { get; }

        public dynamic HasCtsDataType { get; set; } = false;

        public dynamic CtsDataType { get; set; }

        public NamedType String { get; }

        public NamedType Struct { get; }

        public ArrayType Array { get; }

        public override string ToString() => Name;

        /// <summary>A type known by its name.</summary>
        public class NamedType : ICtsDataType
        {
            public NamedType(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public override string ToString() => Name;
        }

        /// <summary>The element type and the bounds of an array.</summary>
        public class ArrayType : IArrayDataType
        {
            public ArrayType(StructureDataType type, IReadOnlyList<ArrayRankBound> bounds)
            {
                Type = type;
                Bounds = bounds;
            }

            public StructureDataType Type { get; }

            public IReadOnlyList<ArrayRankBound> Bounds { get; }
        }
    }
}
