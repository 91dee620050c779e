// Part of the stand-in for the host framework.
namespace Siemens.Automation.CommonServices.CommonDataModel.ObjectParts
{
    /// <summary>Holds the namespace, which the parts import and take no type of.</summary>
    internal static class NamespaceDoc
    {
    }
}
