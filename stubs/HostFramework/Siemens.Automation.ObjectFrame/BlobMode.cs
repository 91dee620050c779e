// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class BlobMode
    {
        public static dynamic Access_Read { get; set; }
        public static dynamic ReadCreate { get; set; }
        public static dynamic Standard { get; set; }
        public static dynamic Write { get; set; }
        public static dynamic WriteBinary { get; set; }
    }
}
