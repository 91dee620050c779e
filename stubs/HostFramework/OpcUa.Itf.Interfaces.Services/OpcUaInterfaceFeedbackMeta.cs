// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.Services
{
    public class OpcUaInterfaceFeedbackMeta
    {
        public dynamic Feedback { get; set; }
        public dynamic Interface { get; set; }
    }
}
