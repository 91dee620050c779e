// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaMethod : UaInstance, ISimaticExtensionInformationSource
    {
        public dynamic Executable { get; set; }
        public dynamic Extension { get; set; }
        public dynamic FilterId { get; set; }
        public dynamic GetInputArguments(params object[] args) => null;
        public dynamic GetLocalDataExtension(params object[] args) => null;
        public dynamic GetOutputArguments(params object[] args) => null;
        public dynamic ParentNodeSet { get; set; }
    }
}
