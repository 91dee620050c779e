// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.API.OpcUa.Nodes
{
    public class CompileNeededFor
    {
        public static dynamic CodeMustUpdate { get; set; }
        public static dynamic OnlineUpdateOfLogicForbidden { get; set; }
        public static dynamic SourceOnly { get; set; }
    }
}
