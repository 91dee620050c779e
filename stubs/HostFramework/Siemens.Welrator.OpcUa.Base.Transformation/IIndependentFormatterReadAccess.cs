// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IIndependentFormatterReadAccess
    {
        dynamic ClipboardTypeDescriptors { get; set; }
        dynamic GetClipboardObjects(params object[] args);
    }
}
