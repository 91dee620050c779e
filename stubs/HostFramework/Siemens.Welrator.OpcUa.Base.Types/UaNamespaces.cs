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

            /// <summary>An entry of a namespace table: a new uri is the table's uri of the index.</summary>
            public UaNamespaceUsage(ushort index, string uri, List<string> table)
                : this(index, uri)
            {
                m_Table = table;
            }

            private readonly List<string> m_Table;

            private string m_Uri;

            public ushort Index { get; }

            public string Uri
            {
                get { return m_Uri; }
                set
                {
                    m_Uri = value;
                    if (m_Table != null && Index < m_Table.Count)
                    {
                        m_Table[Index] = value;
                    }
                }
            }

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

        public IEnumerable<UaNamespaceUsage> Namespaces => m_Uris.Select((uri, i) => new UaNamespaceUsage((ushort)i, uri, m_Uris)).ToList();

        public int NumberOfUserDefinedNamespaces => m_Uris.Count - 1;

        public int FindGlobalNamespaceIndex(string uri) => m_Uris.IndexOf(uri);

        public UaNamespaceUsage FindGlobalNamespace(int index) => index >= 0 && index < m_Uris.Count ? new UaNamespaceUsage((ushort)index, m_Uris[index], m_Uris) : null;

        /// <summary>The id a node is shown with: the uri of its namespace, then its identifier ("http://example/;i=5").</summary>
        public string DisplayIdOf(NodeId id) => FindGlobalNamespace(id.GlobalNSIndex)?.Uri + ";" + id.Identifier;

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
