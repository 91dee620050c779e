// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types.UaNamespaces
{
    public class UaNamespaceUsage
    {
        public dynamic VersionInformation { get; set; }
        public dynamic DefiningNodeSet { get; set; }
    }
}
