// Part of the stand-in for the host framework.
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.Base.Builder
{
    public interface IUaDataTypeInformation
    {
        string DataTypeString { get; }
        OpcUa.Base.Types.NodeId EncodingNodeId { get; set; }
        NodeId Id { get; set; }
        bool IsStructure { get; }
        int ValueRank { get; }
    }
}
