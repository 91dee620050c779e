// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IMasterCopy
    {
    }
}
