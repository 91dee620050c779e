// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public class UaXmlParserOptions
    {
        public static dynamic ParseFlags { get; set; }
    }
}
