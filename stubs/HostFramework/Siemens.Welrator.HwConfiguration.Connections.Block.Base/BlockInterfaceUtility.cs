// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public static class BlockInterfaceUtility
    {
        /// <summary>The member view of a block's interface, as the block's core object serves it.</summary>
        public static IMemberStructuralView GetBlockInterfaceService<T0>(object block)
        {
            return (block as ICoreObject)?.GetService<IMemberStructuralView>();
        }
    }
}
