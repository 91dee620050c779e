// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class AccessRightDetail
    {
        public static dynamic Read { get; set; }
        public static dynamic Write { get; set; }
    }
}
