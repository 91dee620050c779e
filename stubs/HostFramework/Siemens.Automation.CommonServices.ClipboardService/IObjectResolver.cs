// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface IObjectResolver
    {
        object ResolveObject(Siemens.Automation.Basics.IWorkingContext workingContext, IClipboardFormattable sourceObject, IClipboardTypeDescriptor clipboardType);
    }
}
