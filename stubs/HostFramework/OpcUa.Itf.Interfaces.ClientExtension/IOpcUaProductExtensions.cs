// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension
{
    public interface IOpcUaProductExtensions
    {
        OpcUa.Itf.Interfaces.ClientExtension.CompileExtension.IOpcUaServerCompileExtension GetOpcUaServerCompileExtension(string controllerId);
        OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.IOpcUaServerConsistencyCheckExtension GetOpcUaServerConsistencyCheckExtension(string controllerId);
        string UniqueClientName { get; }
    }
}
