// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>The PLC-data extension of a node: the id of the extension, its data and the node it shows.</summary>
    public class ExtensionInformation : IWelratorExtensionInformation
    {
        public string DisplayNodeId { get; set; }

        public string ExtensionData { get; set; }

        public int ExtensionId { get; set; }
    }
}
