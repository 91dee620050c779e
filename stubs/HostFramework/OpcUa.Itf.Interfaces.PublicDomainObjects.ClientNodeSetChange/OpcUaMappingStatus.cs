// Part of the stand-in for the host framework.

using System;
namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public enum OpcUaMappingStatus
    {
        Ambiguous,
        NoMapping,
        Success
    }
}
