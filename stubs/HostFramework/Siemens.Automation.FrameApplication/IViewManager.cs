// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewManager
    {
        IEditorFrameGroup CreateEditorFrameGroup();
        IViewManager GetViewManagerForOnlineReadonlyAwareEditorsV14Hack();

        IFrameGroup CreateFrameGroup(object p0 = null);

        /// <summary>The ids of the views the editor of the id shows (none for an editor the host does not define).</summary>
        System.Collections.Generic.IList<string> GetEditorViewIds(string editorId);


    }
}
