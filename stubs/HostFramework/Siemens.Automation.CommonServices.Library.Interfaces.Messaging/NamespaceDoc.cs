// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.Library.Interfaces.Messaging
{
    /// <summary>The namespace exists in the host; the part uses none of its types.</summary>
    internal static class NamespaceDoc
    {
    }
}
