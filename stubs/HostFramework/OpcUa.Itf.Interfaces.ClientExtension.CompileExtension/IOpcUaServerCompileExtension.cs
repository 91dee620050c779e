// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public interface IOpcUaServerCompileExtension
    {
        dynamic GenerationFinished(params object[] args);
        dynamic MappingNodes(params object[] args);
        dynamic ObjectTypeIdentifiersFilter { get; set; }
    }
}
