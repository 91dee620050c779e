// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using System.Linq;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>
    /// Knows the installed products: a target needs the products its "RequiredProducts" attribute
    /// names (comma separated); only products installed through <see cref="Install"/> are installed.
    /// </summary>
    public class ReleaseManagementService : StandInDlc, IReleaseManagementService, IPackageContainerService
    {
        private static readonly HashSet<string> s_Installed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static void Install(string product) => s_Installed.Add(product);

        private static IEnumerable<string> RequiredProducts(ICoreObject coreObject)
        {
            string required = (coreObject as CoreObject)?.GetAttribute("RequiredProducts") as string;
            return string.IsNullOrEmpty(required) ? Enumerable.Empty<string>() : required.Split(',').Select(p => p.Trim());
        }

        public bool AreProductsInstalled(IEnumerable<ICoreObject> coreObjects)
        {
            return coreObjects.Where(o => o != null).SelectMany(RequiredProducts).All(s_Installed.Contains);
        }

        public void ShowMissingProductFeedback(IEnumerable<ICoreObject> coreObjects, IFeedbackContext context, MessageClass messageClass)
        {
            foreach (string product in coreObjects.Where(o => o != null).SelectMany(RequiredProducts).Where(p => !s_Installed.Contains(p)))
            {
                context?.Log("ReleaseManagement", "MissingProduct", DisplayStrategy.Feedback, new MessageCellParameters(this, product));
            }
        }

        public void UpdateProductVersions(IEnumerable<ICoreObject> coreObjects) { }

        public bool PackageContainerExists(string package) => s_Installed.Contains(package) || new PackageContainerService().PackageContainerExists(package);

        public bool PackageContainerExists(string package, PackageVersion version) => new PackageContainerService().PackageContainerExists(package, version);

        public IPackageContainer GetPackageContainer(string package, PackageVersion version) => new PackageContainerService().GetPackageContainer(package, version);

        private dynamic m_ProjectCompatibilityVersion;

        /// <summary>The compatibility version of the project: as set, else the one the root of the project opened in the working context names (attribute CompatibilityVersion, e.g. "V13").</summary>
        public dynamic ProjectCompatibilityVersion
        {
            get
            {
                string named = CoreProject.Of(WorkingContext)?.Roots.FirstOrDefault()?.GetAttribute("CompatibilityVersion") as string;
                return m_ProjectCompatibilityVersion ?? (named == null ? null : Version.Parse(named.TrimStart('V') + (named.Contains(".") ? string.Empty : ".0")));
            }
            set { m_ProjectCompatibilityVersion = value; }
        }
    }
}
