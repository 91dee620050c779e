// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    public class ClipboardObjectRoleFilter
    {
        public static dynamic MatchSelected { get; set; }
    }
}
