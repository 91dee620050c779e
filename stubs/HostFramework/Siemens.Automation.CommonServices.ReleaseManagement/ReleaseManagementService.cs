// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>
    /// Keeps the product versions of objects: the packages an object carries, written to its
    /// attribute "ProductVersions".
    /// </summary>
    public class ReleaseManagementService : IReleaseManagementService, IDlc
    {
        public bool AreProductsInstalled(IEnumerable<ICoreObject> coreObjects)
        {
            var service = new PackageContainerService();
            return coreObjects.OfType<CoreObject>().All(o => o.PackageContainers.OfType<PackageContainer>().All(p => service.PackageContainerExists(p.Package)));
        }

        public void ShowMissingProductFeedback(IEnumerable<ICoreObject> coreObjects, IFeedbackContext context, MessageClass messageClass)
        {
            foreach (CoreObject coreObject in coreObjects.OfType<CoreObject>())
            {
                context?.Log("ReleaseManagement", "MissingProduct", DisplayStrategy.LogAndShowNow, new MessageCellParameters(null, new object[] { coreObject.Name }));
            }
        }

        public void UpdateProductVersions(IEnumerable<ICoreObject> coreObjects)
        {
            foreach (CoreObject coreObject in coreObjects.OfType<CoreObject>())
            {
                coreObject.SetAttribute("ProductVersions", string.Join(";", coreObject.PackageContainers.Select(p => p.ToString())));
            }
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
