// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public class UaXmlParserOptions
    {
        [Flags]
        public enum ParseFlags
        {
            None = 0
        }
    }
}
