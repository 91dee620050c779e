// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class Argument
    {
        public dynamic ArrayDimensions { get; set; }
        public dynamic DataType { get; set; }
        public dynamic DataTypeId { get; set; }
        public dynamic Description { get; set; }
        public dynamic Descriptions { get; set; }
        public dynamic IsArray { get; set; }
        public dynamic Name { get; set; }
        public dynamic SimaticTypeDisplayStr { get; set; }
        public dynamic ValueRank { get; set; }
    }
}
