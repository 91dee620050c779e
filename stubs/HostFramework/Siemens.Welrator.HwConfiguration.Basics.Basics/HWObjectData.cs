// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public static class HWObjectData
    {
        public static dynamic Elements { get; set; }
    }
}
