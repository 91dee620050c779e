// Part of the stand-in for the host framework.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// Writes a node set as the encoded data record the controller loads. The stand-in's encoding:
    /// "UAES", version 1.0, the namespace URIs, then per user-defined node (ordered by node id) its
    /// node class name, node id and browse name, all strings length-prefixed UTF-8.
    /// </summary>
    public class UaNodeSetUtils
    {
        /// <summary>With warnings and options: the same record; a data mapping stream given receives the node ids mapped.</summary>
        public static void WriteEncodedDataRecord(Stream output, UaNodeSet nodeSet, object warnings, object options, Stream mapping = null, object lookupService = null)
        {
            WriteEncodedDataRecord(output, nodeSet);
            if (mapping != null)
            {
                var writer = new BinaryWriter(mapping, Encoding.UTF8, true);
                foreach (UaNode node in nodeSet.UaNodes.Values.Where(n => n.NodeId != null && n.NodeId.GlobalNSIndex != 0))
                {
                    writer.Write(node.NodeId.ToString());
                }
                writer.Flush();
            }
        }

        public static void WriteEncodedDataRecord(Stream output, UaNodeSet nodeSet)
        {
            if (output == null || nodeSet == null)
            {
                throw new ArgumentException("An output stream and a node set are needed.");
            }
            var writer = new BinaryWriter(output, Encoding.UTF8, true);
            writer.Write(Encoding.ASCII.GetBytes("UAES"));
            writer.Write((byte)1);
            writer.Write((byte)0);
            var namespaces = nodeSet.GlobalNamespaces.Namespaces.ToList();
            writer.Write(namespaces.Count);
            foreach (var ns in namespaces)
            {
                writer.Write(ns.Uri ?? string.Empty);
            }
            var nodes = nodeSet.UaNodes.Values.Where(n => n.NodeId != null && n.NodeId.GlobalNSIndex != 0)
                .OrderBy(n => n.NodeId.ToString(), StringComparer.Ordinal).ToList();
            writer.Write(nodes.Count);
            foreach (UaNode node in nodes)
            {
                writer.Write(node.GetType().Name);
                writer.Write(node.NodeId.ToString());
                writer.Write(node.BrowseName?.Name ?? string.Empty);
            }
            writer.Flush();
        }
    }
}
