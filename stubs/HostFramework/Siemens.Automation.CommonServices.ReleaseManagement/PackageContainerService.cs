// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>The packages installed with the host: only a registered package exists.</summary>
    public class PackageContainerService : IPackageContainerService, IDlc
    {
        private static readonly HashSet<string> s_Packages = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>Registers an installed package, as the installation of an add-in does.</summary>
        public static void Register(string package)
        {
            s_Packages.Add(package);
        }

        public bool PackageContainerExists(string package) => package != null && s_Packages.Contains(package);

        public IPackageContainer GetPackageContainer(string package, PackageVersion version)
        {
            return PackageContainerExists(package) ? new PackageContainer(package, version) : null;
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
