// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IArrayDataType
    {
        dynamic Type { get; set; }
    }
}
