// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IPackageContainerService
    {
        bool PackageContainerExists(string package);
        IPackageContainer GetPackageContainer(string package, PackageVersion version);

        bool PackageContainerExists(string package, PackageVersion version);


    }
}
