// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    public class OpcUaNodeConsistencyCheckResult
    {
        public dynamic CheckState { get; set; }
        public static dynamic Combine(params object[] args) => null;
        public dynamic LogFeedback { get; set; }
        public static dynamic OkResult(params object[] args) => null;
    }
}
