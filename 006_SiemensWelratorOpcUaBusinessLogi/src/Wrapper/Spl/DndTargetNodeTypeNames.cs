namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    /// <summary>
    /// The node type names of drag sources and drop targets in the client interface tree.
    /// </summary>
    internal static class DndTargetNodeTypeNames
    {
        public const string ClientInterfaces = "ClientInterfaces";

        public const string EditorFromClientInterfaceEditor = "EditorFromClientInterfaceEditor";
    }
}
