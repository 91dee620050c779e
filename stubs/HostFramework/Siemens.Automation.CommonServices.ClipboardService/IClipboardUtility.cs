// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface IClipboardUtility
    {
        dynamic Formatter { get; set; }
        dynamic FormatterCache { get; set; }
        dynamic GetService(params object[] args);
    }
}
