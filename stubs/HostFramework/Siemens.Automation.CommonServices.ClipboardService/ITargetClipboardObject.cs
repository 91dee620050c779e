// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface ITargetClipboardObject
    {
        dynamic RealObject { get; set; }
        /// <summary>The clipboard type the object was copied as.</summary>
        dynamic TypeDescriptor { get; }
    }
}
