// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatterReadAccess
    {
        dynamic ClipboardTypeDescriptors { get; set; }
        dynamic GetClipboardObjects(params object[] args);
    }
}
