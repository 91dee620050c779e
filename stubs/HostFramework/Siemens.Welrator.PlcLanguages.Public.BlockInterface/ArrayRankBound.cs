// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class ArrayRankBound
    {
        public dynamic Lower { get; set; }
        public dynamic Upper { get; set; }
    }
}
