// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The block logic's facade giving the block (IEC PL object) of a core object.</summary>
    public class IecplUtilitiesFacade : StandInDlc, IIecplInfoPublicFacade
    {
        private readonly Dictionary<ICoreObject, IecplBlock> m_Blocks = new Dictionary<ICoreObject, IecplBlock>();

        public IIECPLObject GetIECPLObject(ICoreObject coreObject)
        {
            IecplBlock block;
            if (!m_Blocks.TryGetValue(coreObject, out block))
            {
                var feedback = WorkingContext?.DlcManager.Load(typeof(FeedbackService).FullName) as IFeedbackService;
                m_Blocks[coreObject] = block = new IecplBlock(coreObject, feedback?.DefaultContext);
            }
            return block;
        }
    }
}
