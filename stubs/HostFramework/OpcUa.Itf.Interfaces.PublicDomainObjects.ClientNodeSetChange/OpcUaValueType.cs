// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public enum OpcUaValueType
    {
        Byte,
        Guid,
        UInt16,
        UInt32
    }
}
