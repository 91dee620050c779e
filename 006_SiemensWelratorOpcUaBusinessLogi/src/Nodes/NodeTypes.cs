namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Class providing a list of OPC UA node types 
    /// </summary>
    internal class NodeTypes
    {
        /// <summary>
        /// Type names used as text; ArrayOf is a format string where {0} takes the element type,
        /// e.g. "Array of Int".
        /// </summary>
        public const string Folder = "Folder";
        public const string Object = "Object";
        public const string Method = "Method";
        public const string ArrayOf = "Array of {0}";

    }
}
