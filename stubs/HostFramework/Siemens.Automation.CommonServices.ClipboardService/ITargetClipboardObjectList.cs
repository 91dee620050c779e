// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface ITargetClipboardObjectList : System.Collections.Generic.IEnumerable<ITargetClipboardObject>
    {
        dynamic Count { get; set; }
    }
}
