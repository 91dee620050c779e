// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ConfigTextCategory
    {
        public string FullName { get; set; }
    }
}
