// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Goto
{
    public class FeatureSet
    {
        public static dynamic Current { get; set; }
    }
}
