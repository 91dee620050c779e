// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    /// <summary>The standard OPC UA data types by their numeric node id.</summary>
    public enum OpcUaTypeId : uint
    {
        Unknown = 0,
        Boolean = 1,
        SByte = 2,
        Byte = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Int64 = 8,
        UInt64 = 9,
        Float = 10,
        Double = 11,
        String = 12
    }
}
