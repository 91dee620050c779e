// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension
{
    public interface IOpcUaProductExtensions
    {
        dynamic GetOpcUaServerCompileExtension(params object[] args);
        dynamic GetOpcUaServerConsistencyCheckExtension(params object[] args);
        dynamic UniqueClientName { get; set; }
    }
}
