// Part of the stand-in for the host framework.

using System;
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
