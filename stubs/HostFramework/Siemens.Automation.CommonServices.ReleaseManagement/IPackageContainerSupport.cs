// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>The packages an object is stamped with.</summary>
    public interface IPackageContainerSupport
    {
        void Add(IPackageContainer packageContainer);
    }
}
