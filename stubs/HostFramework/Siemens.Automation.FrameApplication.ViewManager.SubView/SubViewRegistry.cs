// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.FrameApplication.ViewManager.SubView
{
    /// <summary>The sub-views registered with a frame, in the order they were registered.</summary>
    public class SubViewRegistry : ISubViewRegistry
    {
        public List<object> SubViews { get; } = new List<object>();

        public void Register(object subView)
        {
            if (!SubViews.Contains(subView))
            {
                SubViews.Add(subView);
            }
        }

        public void Unregister(object subView) => SubViews.Remove(subView);
    }
}
