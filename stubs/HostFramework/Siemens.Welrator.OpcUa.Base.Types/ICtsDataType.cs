// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface ICtsDataType
    {
        dynamic Name { get; set; }
    }
}
