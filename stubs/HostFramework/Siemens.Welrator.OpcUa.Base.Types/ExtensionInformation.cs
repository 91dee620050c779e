// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>
    /// Settable extension fields, exposed read-only through the interface.
    /// </summary>
    public class ExtensionInformation : IWelratorExtensionInformation
    {
        public string DisplayNodeId { get; set; }

        public string ExtensionData { get; set; }

        public int ExtensionId { get; set; }

        string IWelratorExtensionInformation.ExtensionData { get { return ExtensionData; } }

        string IWelratorExtensionInformation.DisplayNodeId { get { return DisplayNodeId; } }

        int IWelratorExtensionInformation.ExtensionId { get { return ExtensionId; } }
    }
}
