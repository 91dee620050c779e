// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Bl
{
    public interface IPackageContainerService
    {
        dynamic GetPackageContainer(params object[] args);
        dynamic PackageContainerExists(params object[] args);
    }
}
