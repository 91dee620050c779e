// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaDataType : UaType
    {
        public dynamic BrowseName { get; set; }
        public dynamic Definition { get; set; }
        public dynamic HasEncodingRef { get; set; }
        public dynamic Id { get; set; }
        public dynamic IsAbstract { get; set; }
        public dynamic IsEnumeration { get; set; }
        public dynamic IsStructure { get; set; }
        public dynamic NodeId { get; set; }
        public dynamic SimaticDisplayStr { get; set; }
    }
}
