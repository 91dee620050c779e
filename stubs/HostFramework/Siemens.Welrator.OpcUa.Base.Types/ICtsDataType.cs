// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface ICtsDataType
    {
        string Name { get; }
    }
}
