// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class OpcUaVariant
    {
        public static dynamic From(params object[] args) => null;
        public dynamic IsArray { get; set; }
        public dynamic Type { get; set; }
        public dynamic Value { get; set; }
    }
}
