// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IBlockHeader
    {
        string Version { get; }
    }
}
