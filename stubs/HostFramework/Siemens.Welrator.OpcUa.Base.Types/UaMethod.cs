// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// GetLocalDataExtension always gives null; the argument getters return the InputArguments and
    /// OutputArguments properties.
    /// </summary>
    public class UaMethod : UaInstance, ISimaticExtensionInformationSource
    {
        public List<IWelratorExtensionInformation> SimaticExtensionInformation { get; } = new List<IWelratorExtensionInformation>();

        public void UnregisterSimaticExtension(IWelratorExtensionInformation extension) => SimaticExtensionInformation.Remove(extension);

        public bool Executable { get; set; } = true;
        public dynamic Extension { get; set; }
        public UaVariable InputArguments { get; set; }

        public UaVariable GetInputArguments() => InputArguments;
        public dynamic GetLocalDataExtension(params object[] args) => null;
        public UaVariable OutputArguments { get; set; }

        public UaVariable GetOutputArguments() => OutputArguments;
    }
}
