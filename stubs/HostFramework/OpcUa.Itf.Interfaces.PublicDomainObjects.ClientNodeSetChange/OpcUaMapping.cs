// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaMapping
    {
        public static dynamic From(params object[] args) => null;
        public dynamic Value { get; set; }
    }
}
