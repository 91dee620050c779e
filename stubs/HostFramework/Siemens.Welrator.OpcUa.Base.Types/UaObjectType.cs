// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaObjectType : UaType
    {
        public dynamic NodeId { get; set; }
        public dynamic SuperNodeId { get; set; }
    }
}
