// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewManager
    {
        IEditorFrameGroup CreateEditorFrameGroup();
        IViewManager GetViewManagerForOnlineReadonlyAwareEditorsV14Hack();

        IFrameGroup CreateFrameGroup(object p0 = null);


    }
}
