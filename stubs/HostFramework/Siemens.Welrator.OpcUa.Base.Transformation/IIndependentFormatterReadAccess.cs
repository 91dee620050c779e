// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatterReadAccess
    {
        System.Collections.Generic.IList<object> ClipboardTypeDescriptors { get; set; }
        Siemens.Automation.CommonServices.ClipboardService.ITargetClipboardObjectList GetClipboardObjects(params object[] args);
    }
}
