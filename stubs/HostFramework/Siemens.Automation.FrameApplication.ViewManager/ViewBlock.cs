// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    /// <summary>The toolbar block of a view frame.</summary>
    public class ViewBlock
    {
        public ViewBlock(IViewFrame viewFrame)
        {
            ViewFrame = viewFrame;
        }

        public IViewFrame ViewFrame { get; }

        public int UpdateCount { get; private set; }

        public void UpdateToolbar() => UpdateCount++;
    }
}
