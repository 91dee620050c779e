// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class MemberProperty
    {
        public static dynamic Name { get; set; }
        public static dynamic Visible { get; set; }
        public static dynamic Write { get; set; }
    }
}
