// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOpcUaServerConnectionService
    {
    
        IEndpointDescription GetOpcServerEndpoint(object opcUaServer, string sessionIdentifier);
    }
}
