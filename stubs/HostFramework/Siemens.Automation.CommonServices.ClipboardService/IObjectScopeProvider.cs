// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface IObjectScopeProvider
    {
        dynamic ScopePath { get; }
    }
}
