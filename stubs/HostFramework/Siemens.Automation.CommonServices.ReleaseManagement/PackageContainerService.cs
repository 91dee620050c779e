// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>
    /// The packages installed with the host (DLC id "Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService"):
    /// none until the installation registers them with <see cref="Install"/>.
    /// </summary>
    public class PackageContainerService : StandInDlc, IPackageContainerService
    {
        private static readonly List<IPackageContainer> s_Installed = new List<IPackageContainer>();

        /// <summary>Registers an installed package.</summary>
        public static void Install(string name, string version)
        {
            if (!s_Installed.Any(c => c.Name == name && c.Version.Text == version))
            {
                s_Installed.Add(new PackageContainer(name, new PackageVersion(version)));
            }
        }

        public bool PackageContainerExists(string name) => s_Installed.Any(c => c.Name == name);

        public bool PackageContainerExists(string name, PackageVersion version) => GetPackageContainer(name, version) != null;

        public IPackageContainer GetPackageContainer(string name, PackageVersion version)
        {
            return s_Installed.FirstOrDefault(c => c.Name == name && Equals(c.Version, version));
        }

        private class PackageContainer : IPackageContainer
        {
            public PackageContainer(string name, PackageVersion version)
            {
                Name = name;
                Version = version;
            }

            public string Name { get; }

            public PackageVersion Version { get; }

            public override string ToString() => Name + " " + Version;
        }
    }
}
