// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaInstance : UaNode
    {
        public dynamic BrowseName { get; set; }
        public List<dynamic> Children { get; set; }
        public dynamic DataType { get; set; }
        public dynamic Description { get; set; }
        public dynamic Descriptions { get; set; }
        public dynamic DisplayId { get; set; }
        public dynamic DisplayName { get; set; }
        public dynamic DisplayNames { get; set; }
        public dynamic DisplayUaParentId { get; set; }
        public dynamic HasChild { get; set; }
        public dynamic IsFolder { get; set; }
        public dynamic IsMethod { get; set; }
        public dynamic IsMissingReference { get; set; }
        public dynamic IsObject { get; set; }
        public dynamic IsProperty { get; set; }
        public dynamic IsVariable { get; set; }
        public dynamic NodeId { get; set; }
        public dynamic ParentNodeSet { get; set; }
        public dynamic UaDataTypeId { get; set; }
        public dynamic UaParentId { get; set; }
        public List<dynamic> Variables(params object[] args) => null;
        public dynamic WriteMask { get; set; }
    }
}
