// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class TypeDataKind
    {
        public static dynamic Udt { get; set; }
        public static dynamic UserDefined { get; set; }
    }
}
