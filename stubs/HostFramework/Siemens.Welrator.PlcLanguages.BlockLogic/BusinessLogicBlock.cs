// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block-logic view of a block object of the project.</summary>
    public class BusinessLogicBlock : IBlock
    {
        public BusinessLogicBlock(ICoreObject coreObject)
        {
            CoreObject = coreObject;
        }

        public ICoreObject CoreObject { get; }
    }
}
