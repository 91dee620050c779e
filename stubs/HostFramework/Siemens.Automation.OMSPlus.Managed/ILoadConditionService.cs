// Part of the stand-in for the host framework.

namespace Siemens.Automation.OMSPlus.Managed
{
    public interface ILoadConditionService
    {
        dynamic SetCondition(params object[] args);
    }
}
