// Part of the stand-in for the host framework.
using Siemens.Automation.CommonServices;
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

        /// <summary>The feedback context compile messages of the block go to.</summary>
        public IFeedbackContext FeedbackContext { get; } = new FeedbackService().CreateFeedbackContext();

        /// <summary>The code kind of the block's controller: "ClassicCode" on an S7-300/400, else "PlusCode".</summary>
        public object TargetContext => IecplUtilities.IsClassicPLC(CoreObject) ? "ClassicCode" : "PlusCode";
    }
}
