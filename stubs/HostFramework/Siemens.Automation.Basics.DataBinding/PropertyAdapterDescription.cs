// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.DataBinding
{
    public class PropertyAdapterDescription
    {
        public dynamic DependendControls { get; set; }
        public dynamic EventMethods { get; set; }
        public dynamic PropertyAdapter { get; set; }

        public PropertyAdapterDescription(object p0, object p1) { }

        public PropertyAdapterDescription() { }
    }
}
