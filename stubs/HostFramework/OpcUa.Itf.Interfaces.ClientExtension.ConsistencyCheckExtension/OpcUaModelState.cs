// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    public enum OpcUaModelState
    {
        Invalid,
        Offline
    }
}
