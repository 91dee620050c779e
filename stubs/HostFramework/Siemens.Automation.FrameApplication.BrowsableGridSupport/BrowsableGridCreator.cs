// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    public static class BrowsableGridCreator
    {
        public static dynamic CreateGrid(params object[] args) { return null; }
        public static dynamic UpdateGrid(params object[] args) { return null; }
    }
}
