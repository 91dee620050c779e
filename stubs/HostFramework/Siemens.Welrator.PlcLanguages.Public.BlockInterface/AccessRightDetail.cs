// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class AccessRightDetail
    {
        public static dynamic Read { get; set; } = 1;
        public static dynamic Write { get; set; } = 2;
    }
}
