// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.CommonObjectIdService
{
    public enum CommonObjectIdFormat
    {
    }
}
