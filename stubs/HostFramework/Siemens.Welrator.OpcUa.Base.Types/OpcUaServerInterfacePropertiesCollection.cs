// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class OpcUaServerInterfacePropertiesCollection
    {
        public static dynamic PoolInterfaces(params object[] args) => null;
        public dynamic TryGetServerInterfaceProperties(params object[] args) => null;
    }
}
