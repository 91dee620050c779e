// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class Idents
    {
        public static dynamic Section { get; set; }
    }
}
