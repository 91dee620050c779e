// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A node of an OPC UA nodeset: its id, names, the nodeset it belongs to and its references.</summary>
    public class UaNode
    {
        [Flags]
        public enum WriteMaskT
        {
            None = 0,
        }

        public NodeId NodeId { get; set; }

        public UaQualifiedName BrowseName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string DisplayId { get; set; }

        /// <summary>The id of the nodeset filter (server interface) the node belongs to.</summary>
        public string FilterId { get; set; }

        public UaNodeSet ParentNodeSet { get; set; }

        public UaReference TypeDefinitionRef { get; set; }

        public List<UaReference> References { get; } = new List<UaReference>();

        public override string ToString() => BrowseName?.Name ?? NodeId?.ToString();
    }

    /// <summary>A browse name: a name in a namespace.</summary>
    public class UaQualifiedName : global::OpcUa.Itf.Interfaces.PublicDomainObjects.ClientNodeSetChange.QualifiedName
    {
        public UaQualifiedName(ushort namespaceIndex, string name) : base(namespaceIndex, name)
        {
        }
    }

    /// <summary>A reference from a node to another node.</summary>
    public class UaReference
    {
        public NodeId ReferenceType { get; set; }

        public NodeId RefNodeId { get; set; }

        public bool IsForward { get; set; } = true;
        public dynamic Value { get; set; }
    }
}
