// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    /// <summary>
    /// The products installed with the host (DLC id "Siemens.Automation.CommonServices.ReleaseManagement.ReleaseManagementService"):
    /// an object's products are installed when every product its "RequiredProducts" attribute names (separated by ';')
    /// was registered with <see cref="Install"/>.
    /// </summary>
    public class ReleaseManagementService : IDlc, IReleaseManagementService
    {
        private static readonly HashSet<string> s_Installed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers an installed product.</summary>
        public static void Install(string product)
        {
            s_Installed.Add(product);
        }

        /// <summary>The objects whose product versions were updated, in order.</summary>
        public IList<ICoreObject> UpdatedObjects { get; } = new List<ICoreObject>();

        public bool AreProductsInstalled(IEnumerable<ICoreObject> coreObjects)
        {
            return coreObjects.All(o => RequiredProducts(o).All(s_Installed.Contains));
        }

        public void ShowMissingProductFeedback(IEnumerable<ICoreObject> coreObjects, IFeedbackContext context, MessageClass messageClass)
        {
            foreach (ICoreObject coreObject in coreObjects)
            {
                foreach (string missing in RequiredProducts(coreObject).Where(p => !s_Installed.Contains(p)))
                {
                    context?.Log("ReleaseManagement", "MissingProduct", DisplayStrategy.MessagePane, new MessageCellParameters(coreObject, missing));
                }
            }
        }

        public void UpdateProductVersions(IEnumerable<ICoreObject> coreObjects)
        {
            foreach (ICoreObject coreObject in coreObjects)
            {
                UpdatedObjects.Add(coreObject);
            }
        }

        private static IEnumerable<string> RequiredProducts(ICoreObject coreObject)
        {
            string products = (coreObject as CoreObject)?.GetAttribute("RequiredProducts") as string;
            return (products ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim());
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
