// Part of the stand-in for the host framework.

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class UaWelratorExtended
    {
        public static dynamic Valuevalue { get; set; }
    }
}
