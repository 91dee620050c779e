// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewManager
    {
        IEditorFrameGroup CreateEditorFrameGroup();
        IViewManager GetViewManagerForOnlineReadonlyAwareEditorsV14Hack();
    }
}
