// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// ValueRank starts at -1, which counts as neither an array nor a given value rank.
    /// </summary>
    public class Argument : IUaData
    {
        public List<uint> ArrayDimensions { get; } = new List<uint>();

        public UaDataType DataType { get; set; }

        public NodeId DataTypeId { get; set; }

        public string Description { get; set; }

        public List<LocalizedText> Descriptions { get; } = new List<LocalizedText>();

        public bool IsArray => ValueRank >= 0;

        public string Name { get; set; }

        public string SimaticTypeDisplayStr => DataType?.BrowseName?.Name;

        public int ValueRank { get; set; } = -1;

        public string WelratorTypeDisplayStr => SimaticTypeDisplayStr;

        public bool IsWelratorArray => IsArray;

        public bool HasValueRank => ValueRank != -1;
    }
}
