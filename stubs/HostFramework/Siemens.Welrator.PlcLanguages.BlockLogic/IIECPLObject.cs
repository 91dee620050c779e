// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLObject
    {

        CompileNeededFor CompileState { get; set; }

        ICoreObject CoreObject { get; }

        IBlockHeader Header { get; }

        IPLCInfo PLC { get; }

        dynamic IsReadOnly { get; set; }
    }
}
