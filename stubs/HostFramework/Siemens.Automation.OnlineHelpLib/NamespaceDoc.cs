// Part of the stand-in for the host framework.
namespace Siemens.Automation.OnlineHelpLib
{
    /// <summary>Holds the namespace, which the parts import and take no type of.</summary>
    internal static class NamespaceDoc
    {
    }
}
