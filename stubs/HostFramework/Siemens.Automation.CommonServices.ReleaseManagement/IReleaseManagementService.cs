// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IReleaseManagementService
    {
        bool AreProductsInstalled(IEnumerable<ICoreObject> coreObjects);
        void ShowMissingProductFeedback(IEnumerable<ICoreObject> coreObjects, IFeedbackContext context, MessageClass messageClass);
        void UpdateProductVersions(IEnumerable<ICoreObject> coreObjects);

        dynamic ProjectCompatibilityVersion { get; set; }
    }
}
