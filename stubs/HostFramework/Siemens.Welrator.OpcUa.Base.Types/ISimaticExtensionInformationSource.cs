// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A node that carries PLC-data extensions (the mapping of the node to PLC data).</summary>
    public interface ISimaticExtensionInformationSource
    {
        List<IWelratorExtensionInformation> SimaticExtensionInformation { get; }
        void UnregisterSimaticExtension(IWelratorExtensionInformation extension);
    }
}
