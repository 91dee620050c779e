// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public interface IVirtualFolder
    {
        dynamic ModelParent { get; set; }
    }
}
