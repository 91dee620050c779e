// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.Model.General.UDT
{
    /// <summary>Holds the namespace, which the parts import and take no type of.</summary>
    internal static class NamespaceDoc
    {
    }
}
