// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    public interface IOpcUaServerConsistencyCheckExtension
    {
        dynamic CheckConsistency(params object[] args);
        System.Collections.Generic.IEnumerable<Siemens.Welrator.OpcUa.Base.Types.OpcUaNodeIdBase> ObjectTypeIdentifiersFilter { get; }
    }
}
