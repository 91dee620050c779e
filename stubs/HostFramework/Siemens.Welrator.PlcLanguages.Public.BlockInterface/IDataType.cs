// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public interface IDataType
    {
        dynamic CtsDataType { get; set; }
        dynamic HasCtsDataType { get; set; }
    }
}
