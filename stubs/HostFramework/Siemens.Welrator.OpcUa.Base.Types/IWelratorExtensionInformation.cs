// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public interface IWelratorExtensionInformation
    {
        string DisplayNodeId { get; }
        string ExtensionData { get; }
        int ExtensionId { get; }
    }
}
