// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.GlobalSearch;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IPLCInfo
    {
        Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment Environment { get; }
        bool IsClassicPLC { get; }
        PlcScope PlcScope { get; }
    }
}
