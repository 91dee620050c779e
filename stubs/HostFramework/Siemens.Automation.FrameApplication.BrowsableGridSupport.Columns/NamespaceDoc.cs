// Part of the stand-in for the host framework.
namespace Siemens.Automation.FrameApplication.BrowsableGridSupport.Columns
{
    /// <summary>Holds the namespace, which the parts import and take no type of.</summary>
    internal static class NamespaceDoc
    {
    }
}
