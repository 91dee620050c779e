// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ScalarValueType
    {
        public static dynamic MDL_STRUCT { get; set; }
    }
}
