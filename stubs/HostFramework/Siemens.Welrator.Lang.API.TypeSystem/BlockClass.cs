// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public class BlockClass
    {
        public static dynamic BC_UDT { get; set; }
        public static dynamic BlkDb { get; set; }
        public static dynamic DataBlock { get; set; }
        public static dynamic Technological { get; set; }
        public static dynamic Udt { get; set; }
    }
}
