// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public interface IBlockEventsLegacy
    {
        dynamic AddBlockDeletedHandler(object p0, object p1, object p2);
        dynamic AddBlockModifiedHandler(object p0, object p1, object p2, object p3);
        dynamic RemoveBlockDeletedHandler(object p0, object p1, object p2);
        dynamic RemoveBlockModifiedHandler(object p0, object p1, object p2);

        void AddBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler);

        void AddBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler, string[] attributeFilter);

        void RemoveBlockDeletedHandler(ICoreObject target, BlockClass blockClass, BlockDeletedEventHandler handler);

        void RemoveBlockModifiedHandler(ICoreObject target, BlockClass blockClass, BlockModifiedEventHandler handler);
    }
}
