// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension
{
    public class OpcUaNodeFeedbackMeta
    {
        public dynamic NodeId { get; set; }
        public dynamic NodeNamespaceIndices { get; set; }
    }
}
