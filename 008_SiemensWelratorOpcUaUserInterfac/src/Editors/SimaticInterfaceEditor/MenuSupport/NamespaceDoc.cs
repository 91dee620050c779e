namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.MenuSupport
{
    /// <summary>Holds the namespace the grid factories of the editor import; it takes no type of it.</summary>
    internal static class NamespaceDoc
    {
    }
}
