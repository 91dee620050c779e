// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public class ClipboardObjectRoleFilter
    {
        public static dynamic MatchSelected { get; set; }
    
        public static dynamic MatchAll { get; set; }
        public static dynamic MatchExtended { get; set; }
    }
}
