// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class ConfigAttributeInfo
    {
        public string Name { get; set; }

        public ConfigTextCategory TextCategory { get; set; }
    }
}
