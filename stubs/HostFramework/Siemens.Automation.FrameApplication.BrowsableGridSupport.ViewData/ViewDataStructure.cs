// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData
{
    public class ViewDataStructure
    {
        public dynamic Flat { get; set; }
    }
}
