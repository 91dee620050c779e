// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaNode
    {
        [Flags]
        public enum WriteMaskT
        {
            None = 0,
        }
        public dynamic BrowseName { get; set; }
        public dynamic Description { get; set; }
        public dynamic DisplayId { get; set; }
        public dynamic DisplayName { get; set; }
        public dynamic ParentNodeSet { get; set; }
    }
}
