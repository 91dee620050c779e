// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class UaMethod : UaInstance, ISimaticExtensionInformationSource
    {
        public List<IWelratorExtensionInformation> SimaticExtensionInformation { get; } = new List<IWelratorExtensionInformation>();

        public void UnregisterSimaticExtension(IWelratorExtensionInformation extension) => SimaticExtensionInformation.Remove(extension);

        public dynamic Executable { get; set; }
        public dynamic Extension { get; set; }
        public dynamic GetInputArguments(params object[] args) => null;
        public dynamic GetLocalDataExtension(params object[] args) => null;
        public dynamic GetOutputArguments(params object[] args) => null;
    }
}
