// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.Interfaces
{
    public interface INodeData
    {
        int NodeType { get; }

        Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4.NodeFeatures NodeFeatures { get; set; }

        string Address { get; }

        string ClusterIpAddress { get; }

        bool IpAddressFromUserProgram { get; }

        bool IpSuiteViaOtherPath { get; }

        bool IsDeactivated { get; }

        bool IpAddressFromConfiguration { get; }
    }
}
