// Part of the stand-in for the host framework.
using System;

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
