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

        /// <summary>A yes/no attribute of the block: the core object's attribute of that name.</summary>
        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute)
        {
            return string.Equals((CoreObject as Siemens.Automation.ObjectFrame.CoreObject)?.GetAttribute(attribute.ToString()) as string, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
