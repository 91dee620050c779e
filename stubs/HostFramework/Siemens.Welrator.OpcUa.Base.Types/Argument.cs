// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>An input or output argument of a method.</summary>
    public class Argument : IUaData
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public List<LocalizedText> Descriptions { get; } = new List<LocalizedText>();

        public UaDataType DataType { get; set; }

        public NodeId DataTypeId { get; set; }

        public int ValueRank { get; set; } = -1;

        public bool HasValueRank => ValueRank != -1;

        public List<uint> ArrayDimensions { get; } = new List<uint>();

        public bool IsArray => ValueRank >= 0;

        public bool IsWelratorArray => IsArray;

        public string SimaticTypeDisplayStr => DataType?.BrowseName?.Name;

        public string WelratorTypeDisplayStr => SimaticTypeDisplayStr;
    }
}
