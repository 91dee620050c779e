// Part of the stand-in for the host framework.

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public class GenericClipboardFormattable
    {
        public dynamic Data { get; set; }
    }
}
