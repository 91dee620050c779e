// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData
{
    public class ObjectAttribute
    {
        public ObjectAttribute()
        {
        }

        public ObjectAttribute(params object[] args)
        {
        }

        public dynamic PropertyAdapter { get; set; }
    }
}
