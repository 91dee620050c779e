// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.ClientExtension
{
    public class OpcUaCheckState
    {
        public static dynamic CheckError { get; set; }
        public static dynamic CheckOk { get; set; }
        public static dynamic CheckWarning { get; set; }
        public static dynamic ExtensionError { get; set; }
        public static dynamic Failure { get; set; }
        public static dynamic OK { get; set; }
        public static dynamic Succeeded { get; set; }
        public static dynamic Success { get; set; }
        public static dynamic Warning { get; set; }
    }
}
