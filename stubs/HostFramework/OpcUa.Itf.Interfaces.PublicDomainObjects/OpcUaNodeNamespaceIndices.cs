// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects
{
    public class OpcUaNodeNamespaceIndices
    {
        public static dynamic From(params object[] args) => null;
        public dynamic GlobalNamespaceIndex { get; set; }
        public dynamic LocalNamespaceIndex { get; set; }
    }
}
