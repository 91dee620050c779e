// Part of the stand-in for the host framework.
using System;

namespace OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange
{
    public class QualifiedName
    {
        public dynamic Name { get; set; }
        public dynamic NamespaceIndex { get; set; }
    }
}
