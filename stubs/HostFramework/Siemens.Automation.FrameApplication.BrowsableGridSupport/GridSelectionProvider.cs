// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public class GridSelectionProvider
    {
        public GridSelectionProvider()
        {
        }

        public GridSelectionProvider(params object[] args)
        {
        }

        public dynamic GetSelectedComponents(params object[] args) { return null; }
    }
}
