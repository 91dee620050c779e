// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// Field settings, mostly untyped dynamic values.
    /// </summary>
    public class UaField
    {
        public dynamic DataType { get; set; }
        public NodeId DataTypeId { get; set; }
        public dynamic DataTypeSimaticString { get; set; }
        public dynamic Description { get; set; }
        public dynamic IsArray { get; set; }
        public dynamic Name { get; set; }
        public dynamic ParentNodeSet { get; set; }
        public dynamic ValueRank { get; set; }
    }
}
