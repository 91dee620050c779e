// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.CommonObjectIdService.Provider
{
    public interface ICommonObjectIdWriter
    {
        dynamic WriteString(params object[] args);
    }
}
