using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    /// <summary>
    /// Marks a tree-view node class that takes dropped nodes of the given node type name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class TreeViewNodeDropTargetAttribute : Attribute
    {
        public string NodeTypeName { get; set; }
    }
}
