// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>A product's DLC that adds further packages to the ones a new master copy is stamped with.</summary>
    public interface IExtendedReleaseSupport
    {
        IEnumerable<IPackageContainer> GetAdditionalPackageContainers(IMasterCopy masterCopy, IEnumerable<IPackageContainer> currentPackageContainers);
    }
}
