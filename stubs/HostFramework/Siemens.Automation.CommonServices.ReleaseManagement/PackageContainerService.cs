// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>
    /// The packages installed with the host (DLC id "Siemens.Automation.CommonServices.ReleaseManagement.PackageContainerService"):
    /// none until the installation registers them, a package in any version (<see cref="Register"/>) or in one
    /// version (<see cref="Install"/>).
    /// </summary>
    public class PackageContainerService : IPackageContainerService, IDlc
    {
        private static readonly HashSet<string> s_Packages = new HashSet<string>(StringComparer.Ordinal);
        private static readonly List<IPackageContainer> s_Installed = new List<IPackageContainer>();

        /// <summary>Registers an installed package, as the installation of an add-in does.</summary>
        public static void Register(string package)
        {
            s_Packages.Add(package);
        }

        /// <summary>Registers an installed package in one version.</summary>
        public static void Install(string package, string version)
        {
            if (!s_Installed.Any(c => c.ToString() == package + " " + version))
            {
                s_Installed.Add(new PackageContainer(package, new PackageVersion(version)));
            }
        }

        public bool PackageContainerExists(string package)
        {
            return package != null && (s_Packages.Contains(package) || s_Installed.Any(c => c.ToString().StartsWith(package + " ", StringComparison.Ordinal)));
        }

        public IPackageContainer GetPackageContainer(string package, PackageVersion version)
        {
            IPackageContainer installed = s_Installed.FirstOrDefault(c => c.ToString() == package + " " + version);
            if (installed != null)
            {
                return installed;
            }
            return package != null && s_Packages.Contains(package) ? new PackageContainer(package, version) : null;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
