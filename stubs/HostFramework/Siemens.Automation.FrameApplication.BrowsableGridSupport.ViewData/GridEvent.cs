// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData
{
    public class GridEvent
    {
        public dynamic Fire(params object[] args) { return null; }
    }
}
