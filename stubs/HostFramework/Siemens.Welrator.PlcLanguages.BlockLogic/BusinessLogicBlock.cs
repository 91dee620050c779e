// Part of the stand-in for the host framework.
using System.Linq;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block-logic view of a block object of the project.</summary>
    public class BusinessLogicBlock : IBlock, System.IServiceProvider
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

        /// <summary>The first service the host attached to the block's object that is of the type asked for.</summary>
        public object GetService(System.Type serviceType)
        {
            return (CoreObject as CoreObject)?.CoreServices.Values.FirstOrDefault(serviceType.IsInstanceOfType);
        }
    }
}
