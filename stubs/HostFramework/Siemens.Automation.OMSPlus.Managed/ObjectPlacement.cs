// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.OMSPlus.Managed
{
    public class ObjectPlacement
    {
        public dynamic NewPosition { get; set; }
    }
}
