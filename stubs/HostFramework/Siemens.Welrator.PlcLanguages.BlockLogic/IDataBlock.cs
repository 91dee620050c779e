// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IDataBlock
    {
        bool GetBlockAttribute(object p0);
        dynamic CoreObject { get; set; }
        dynamic DatablockType { get; set; }

        dynamic SetExpandoBlockAttribute(params object[] args);
    }
}
