// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaOpaqueNodeId
    {
        public static dynamic From(params object[] args) => null;
    }
}
