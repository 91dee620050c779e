// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Evvaza.Tool.Installation.Util.Templates
{
    public enum InterfaceNodeType
    {
        VirtIsoOnTcpNode,
        Subnet_MPI_PBIE,
        WindowsEthernetNode
    }
}
