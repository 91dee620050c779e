// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>An instance node (object, variable, method): its kind, parent, data type and children.</summary>
    public class UaInstance : UaNode
    {
        public List<UaInstance> Children { get; } = new List<UaInstance>();

        public bool HasChild => Children.Count > 0;

        public bool IsFolder { get; set; }

        public bool IsObject { get; set; }

        public bool IsVariable { get; set; }

        public bool IsProperty { get; set; }

        public bool IsMethod { get; set; }

        public bool IsMissingReference { get; set; }

        public NodeId UaParentId { get; set; }

        public string DisplayUaParentId { get; set; }

        public UaDataType DataType { get; set; }

        public NodeId UaDataTypeId { get; set; }

        public List<LocalizedText> Descriptions { get; } = new List<LocalizedText>();

        public List<LocalizedText> DisplayNames { get; } = new List<LocalizedText>();

        public WriteMaskT WriteMask { get; set; }

        /// <summary>The variables among the children (the nodeset is the one the node belongs to).</summary>
        public List<UaVariable> Variables(UaNodeSet nodeSet) => Children.OfType<UaVariable>().ToList();
    }
}
