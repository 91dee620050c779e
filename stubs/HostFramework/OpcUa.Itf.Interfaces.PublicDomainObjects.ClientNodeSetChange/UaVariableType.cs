// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class UaVariableType : Siemens.Welrator.OpcUa.Base.Types.UaType
    {
    }
}
