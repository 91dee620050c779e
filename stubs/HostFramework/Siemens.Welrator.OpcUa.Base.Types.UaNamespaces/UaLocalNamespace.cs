// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types.UaNamespaces
{
    public class UaLocalNamespace
    {
        public dynamic GlobalIndex { get; set; }
        public dynamic RequiredVersionInformation { get; set; }
        public dynamic Name { get; set; }
    }
}
