// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>Events of the blocks of a controller.</summary>
    public interface IBlockEventsLegacy
    {
        void AddBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler);
        void AddBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler, string[] attributeFilter);
        void RemoveBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler);
        void RemoveBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler);
    }
}
