// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication
{
    public interface IHierarchyFrame : IFrame
    {
        LayoutBehavior LayoutBehavior { get; }
        IEnumerable<T> GetChildFramesRecursive<T>();
    }
}
