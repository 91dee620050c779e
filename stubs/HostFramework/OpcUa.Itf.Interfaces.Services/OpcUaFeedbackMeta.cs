// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.Services
{
    public class OpcUaFeedbackMeta : OpcUa.Itf.Interfaces.ClientExtension.CompileExtension.IOpcUaFeedbackMeta
    {
        public dynamic DisplayStrategy { get; set; }
        public static dynamic From(params object[] args) => null;
        public dynamic HasLocationNavigator { get; set; }
        public dynamic LocationNavigator { get; set; }
        public dynamic MessageId { get; set; }
        public dynamic Parameters { get; set; }
        public dynamic ServiceId { get; set; }
    }
}
