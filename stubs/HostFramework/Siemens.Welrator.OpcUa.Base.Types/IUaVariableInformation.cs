// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// Data type ids, array and argument flags.
    /// </summary>
    public interface IUaVariableInformation
    {
        NodeId DataTypeEncodingId { get; set; }
        NodeId DataTypeId { get; set; }
        string DataTypeString { get; }
        bool IsArray { get; set; }
        bool IsInputArgument { get; set; }
        bool IsOutputArgument { get; set; }
        bool IsStructure { get; set; }
        int ValueRank { get; set; }
    }
}
