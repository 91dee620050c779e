// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    public interface IOpcUaServerConsistencyCheckExtension
    {
        dynamic CheckConsistency(params object[] args);
        dynamic ObjectTypeIdentifiersFilter { get; set; }
    }
}
