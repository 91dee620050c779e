// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData
{
    public class ObjectAttribute
    {
        public dynamic PropertyAdapter { get; set; }
    }
}
