// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class TypeClass
    {
        public static dynamic ARRAY_OF_STRUCT { get; set; }
        public static dynamic Instance { get; set; }
        public static dynamic STRUCT { get; set; }
        public static dynamic StaticFunctionBlock { get; set; }
        public static dynamic UNKNOWN { get; set; }
    }
}
