// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication
{
    public interface IEditorFrameGroup
    {
        dynamic Close(params object[] args);
        dynamic GetFrames(params object[] args);
        System.Collections.Generic.IList<T> GetFrames<T>() where T : class;
    }
}
