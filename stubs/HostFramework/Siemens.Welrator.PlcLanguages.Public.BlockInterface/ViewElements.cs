// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class ViewElements
    {
        public static dynamic All { get; set; }
        public dynamic VE_MEMBERS { get; set; }
        public static dynamic Write { get; set; }
    }
}
