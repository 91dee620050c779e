// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ClipboardService
{
    public interface IClipboardUtility : IDisposable, IServiceProvider
    {
        dynamic ClipboardService { get; }
        Siemens.Welrator.OpcUa.Base.Transformation.IIndependentFormatter Formatter { get; set; }
        dynamic FormatterCache { get; set; }
    }
}
