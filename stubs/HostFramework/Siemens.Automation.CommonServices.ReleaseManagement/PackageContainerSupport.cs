// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>The packages an object is stamped with, in the order they were added.</summary>
    public class PackageContainerSupport : IPackageContainerSupport
    {
        public IList<IPackageContainer> PackageContainers { get; } = new List<IPackageContainer>();

        public void Add(IPackageContainer packageContainer)
        {
            if (!PackageContainers.Contains(packageContainer))
            {
                PackageContainers.Add(packageContainer);
            }
        }
    }
}
