// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ArrayValueType
    {
        public static dynamic VALUE_CONTEXT_1_DIM_ARRAY { get; set; }
    }
}
