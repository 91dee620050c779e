// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>The namespace table of a nodeset: index 0 is the OPC UA namespace, the rest are user namespaces.</summary>
    public class UaNamespaces
    {
        public const string OpcUaNamespace = "http://opcfoundation.org/UA/";

        /// <summary>One namespace of the table: its index and uri.</summary>
        public class UaNamespaceUsage
        {
            public UaNamespaceUsage(ushort index, string uri)
            {
                Index = index;
                Uri = uri;
            }

            public ushort Index { get; }

            public string Uri { get; set; }

            public string Name
            {
                get { return Uri; }
                set { Uri = value; }
            }

            /// <summary>The version the namespace's nodeset gives; empty when it gives none.</summary>
            public string VersionInformation { get; set; } = string.Empty;

            /// <summary>The nodeset that defines the namespace; null for one the project defines itself.</summary>
            public object DefiningNodeSet { get; set; }
        }

        private readonly List<string> m_Uris = new List<string> { OpcUaNamespace };

        public IEnumerable<UaNamespaceUsage> Namespaces => m_Uris.Select((uri, i) => new UaNamespaceUsage((ushort)i, uri)).ToList();

        public int NumberOfUserDefinedNamespaces => m_Uris.Count - 1;

        public int FindGlobalNamespaceIndex(string uri) => m_Uris.IndexOf(uri);

        public UaNamespaceUsage FindGlobalNamespace(int index) => index >= 0 && index < m_Uris.Count ? new UaNamespaceUsage((ushort)index, m_Uris[index]) : null;

        /// <summary>The index of the uri, added to the table when it is new.</summary>
        public ushort AddNamespace(string uri)
        {
            int index = m_Uris.IndexOf(uri);
            if (index < 0)
            {
                m_Uris.Add(uri);
                index = m_Uris.Count - 1;
            }
            return (ushort)index;
        }
        public dynamic Name { get; set; }
    }
}
