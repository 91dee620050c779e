// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatter
    {
        dynamic GetVersionIndependentReadAccess(params object[] args);
        dynamic State { get; set; }
    
        dynamic ClipboardTypeDescriptors { get; }
        Siemens.Automation.CommonServices.ClipboardService.ITargetClipboardObjectList GetClipboardObjects(params object[] args);
    }
}
