// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IViewManager
    {
        dynamic CreateFrameGroup(params object[] args);
        dynamic CreateEditorFrameGroup(params object[] args);
    }
}
