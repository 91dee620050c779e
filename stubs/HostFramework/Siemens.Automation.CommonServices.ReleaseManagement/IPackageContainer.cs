// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>An installed package, by name and version, that objects are stamped with.</summary>
    public interface IPackageContainer
    {
        string Name { get; }
        PackageVersion Version { get; }
    }
}
