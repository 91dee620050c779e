// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaNumericNodeId : Siemens.Welrator.OpcUa.Base.Types.OpcUaNodeIdBase
    {
        public static dynamic From(params object[] args) => null;
    }
}
