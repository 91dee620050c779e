// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public interface IOpcUaFeedbackMeta
    {
    }
}
