// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IUserDefinedDataType
    {
        dynamic IsStruct { get; set; }
        dynamic IsUserDefinedType { get; set; }
        dynamic Struct { get; set; }
    }
}
