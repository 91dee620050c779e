// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices
{
    public interface ISelectionAspects
    {
        ILocalSelectionProvider Enquire(string id);
    }
}
