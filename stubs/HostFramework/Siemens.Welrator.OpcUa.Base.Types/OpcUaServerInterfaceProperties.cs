// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class OpcUaServerInterfaceProperties
    {
        public static dynamic From(params object[] args) => null;
    }
}
