// Part of the stand-in for the host framework.
using System;
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IPackageContainerService
    {
        bool PackageContainerExists(string package);
        IPackageContainer GetPackageContainer(string package, PackageVersion version);

        bool PackageContainerExists(string package, PackageVersion version);


    }
}
