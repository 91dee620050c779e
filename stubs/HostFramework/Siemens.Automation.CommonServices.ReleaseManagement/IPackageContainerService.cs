// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IPackageContainerService
    {
        bool PackageContainerExists(string name);
        IPackageContainer GetPackageContainer(string name, PackageVersion version);
    }
}
