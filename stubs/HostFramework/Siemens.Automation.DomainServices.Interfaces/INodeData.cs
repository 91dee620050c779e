// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.Interfaces
{
    public interface INodeData
    {
        int NodeType { get; }

        dynamic NodeFeatures { get; set; }

        string Address { get; }

        string ClusterIpAddress { get; }

        bool IpAddressFromUserProgram { get; }

        bool IpSuiteViaOtherPath { get; }

        bool IsDeactivated { get; }

        bool IpAddressFromConfiguration { get; }
    }
}
