// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices
{
    /// <summary>The selection of one view.</summary>
    public class LocalSelectionProvider : SelectionProviderBase
    {
    }
}
