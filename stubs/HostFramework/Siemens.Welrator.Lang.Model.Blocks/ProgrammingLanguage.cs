// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    public class ProgrammingLanguage
    {
        public static dynamic ECPL { get; set; }
        public static dynamic Unspecified { get; set; }
    }
}
