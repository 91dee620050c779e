// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Transformation
{
    /// <summary>The state of the clipboard's formatter.</summary>
    public enum IndependentFormatterStates
    {
        ClipboardClosed,
        ClipboardOpen,
    }
}
