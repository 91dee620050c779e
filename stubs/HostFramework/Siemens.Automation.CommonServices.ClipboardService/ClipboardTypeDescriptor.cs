// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    /// <summary>The type of an object on the clipboard: the type name the formattable gives (its Type), else its class's full name.</summary>
    public class ClipboardTypeDescriptor : IClipboardTypeDescriptor
    {
        public ClipboardTypeDescriptor(object realObject)
        {
            Type = realObject?.GetType().GetProperty("Type", typeof(string))?.GetValue(realObject) as string ?? realObject?.GetType().FullName;
        }

        public string Type { get; }
    }
}
