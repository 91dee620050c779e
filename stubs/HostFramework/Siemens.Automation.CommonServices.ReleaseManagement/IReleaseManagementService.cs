// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IReleaseManagementService
    {
        void UpdateProductVersions(List<ICoreObject> coreObjects);
    }
}
