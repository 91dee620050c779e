// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>A block of the in-memory project: the core object as the program languages see it.</summary>
    public class IecplObject : IIECPLObject, IBlock
    {
        public IecplObject(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        public CompileNeededFor CompileState { get; set; }

        public ICoreObject CoreObject { get; }

        public IBlockHeader Header => null;

        public IPLCInfo PLC => null;

        public IFeedbackContext FeedbackContext { get; set; }

        public object TargetContext => CoreObject?.GetParent();
    }
}
