// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class NodeId
    {
        public NodeId()
        {
        }

        public NodeId(params object[] args)
        {
        }
        public enum IdentifierType
        {
            Guid,
            Numeric,
            Opaque,
            String,
        }
        public dynamic GlobalNSIndex { get; set; }
        public dynamic IdType { get; set; }
        public static dynamic Parse(params object[] args) => null;
        public dynamic Value { get; set; }
    }
}
