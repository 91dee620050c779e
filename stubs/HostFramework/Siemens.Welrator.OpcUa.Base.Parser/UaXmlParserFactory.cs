// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Parser
{
    public class UaXmlParserFactory
    {
        public static dynamic Create(params object[] args) => null;
    }
}
