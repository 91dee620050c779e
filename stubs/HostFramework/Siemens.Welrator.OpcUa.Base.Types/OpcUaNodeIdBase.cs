// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class OpcUaNodeIdBase
    {
        public dynamic NamespaceUri { get; set; }
        public object NodeId { get; set; }
        public dynamic NodeType { get; set; }
    }
}
