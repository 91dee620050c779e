// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>Data of a node: its data type and array shape.</summary>
    public interface IUaData
    {
        UaDataType DataType { get; }
        bool HasValueRank { get; }
        int ValueRank { get; }
        bool IsWelratorArray { get; }
        string WelratorTypeDisplayStr { get; }
    }
}
