// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class OpcUaFeedbackResult
    {
        public static dynamic Combine(params object[] args) => null;
        public static dynamic From(params object[] args) => null;
    }
}
