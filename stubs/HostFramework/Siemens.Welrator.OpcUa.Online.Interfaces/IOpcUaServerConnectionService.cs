// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication.WindowManager;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using System;

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public interface IOpcUaServerConnectionService
    {
    
        IEndpointDescription GetOpcServerEndpoint(object opcUaServer, string sessionIdentifier);
    }
}
