// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class ExtensionInformation
    {
        public dynamic DisplayNodeId { get; set; }
        public dynamic ExtensionData { get; set; }
        public dynamic ExtensionId { get; set; }
    }
}
