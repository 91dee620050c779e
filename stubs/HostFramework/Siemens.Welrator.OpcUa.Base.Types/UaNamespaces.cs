// Part of the stand-in for the host framework.
using System.Collections.Generic;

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
        }

        public List<string> Namespaces { get; } = new List<string> { OpcUaNamespace };

        public int NumberOfUserDefinedNamespaces => Namespaces.Count - 1;

        public int FindGlobalNamespaceIndex(string uri) => Namespaces.IndexOf(uri);

        public UaNamespaceUsage FindGlobalNamespace(int index) => index >= 0 && index < Namespaces.Count ? new UaNamespaceUsage((ushort)index, Namespaces[index]) : null;

        /// <summary>The index of the uri, added to the table when it is new.</summary>
        public ushort AddNamespace(string uri)
        {
            int index = Namespaces.IndexOf(uri);
            if (index < 0)
            {
                Namespaces.Add(uri);
                index = Namespaces.Count - 1;
            }
            return (ushort)index;
        }
        public dynamic Name { get; set; }
    }
}
