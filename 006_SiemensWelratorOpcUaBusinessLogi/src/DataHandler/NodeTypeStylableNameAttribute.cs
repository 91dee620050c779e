using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// The display name of a node type: the element of the given resource type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal sealed class NodeTypeStylableNameAttribute : Attribute
    {
        public Type ResourceType { get; set; }

        public string ElementName { get; set; }
    }
}
