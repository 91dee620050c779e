// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class Consumer
    {
        public static dynamic Hmi { get; set; } = "Hmi";
        public static dynamic OpcUa { get; set; } = "OpcUa";
    }
}
