// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>The namespaces of a node set: the global table and each model's local view of it.</summary>
    public class UaNamespaces
    {
        /// <summary>A namespace of the global table: its uri, version and the node set defining it.</summary>
        public class UaNamespaceUsage
        {
            public string Name { get; set; }
            public string VersionInformation { get; set; }
            public object DefiningNodeSet { get; set; }
        }

        /// <summary>A namespace as one model uses it: its uri, its index in the global table, the version it needs.</summary>
        public class UaLocalNamespace
        {
            public string Name { get; set; }
            public int GlobalIndex { get; set; }
            public string RequiredVersionInformation { get; set; }
        }
    }
}
