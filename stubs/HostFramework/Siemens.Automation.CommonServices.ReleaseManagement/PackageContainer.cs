// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>A package in a version, as an object carries it.</summary>
    public class PackageContainer : IPackageContainer
    {
        public PackageContainer(string package, PackageVersion version)
        {
            Package = package;
            Version = version;
        }

        public string Package { get; }

        public PackageVersion Version { get; }

        public override string ToString() => Package + " " + Version;

        public string Name => Package;
    }
}
