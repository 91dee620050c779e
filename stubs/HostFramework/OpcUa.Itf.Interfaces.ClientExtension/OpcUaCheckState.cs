// Part of the stand-in for the host framework.
namespace OpcUa.Itf.Interfaces.ClientExtension
{
    /// <summary>The outcome of a check by an extension of another product.</summary>
    public enum OpcUaCheckState
    {
        OK,
        CheckOk = OK,
        Succeeded = OK,
        Success = OK,
        Warning,
        CheckWarning = Warning,
        CheckError,
        Failure = CheckError,
        ExtensionError
    }
}
