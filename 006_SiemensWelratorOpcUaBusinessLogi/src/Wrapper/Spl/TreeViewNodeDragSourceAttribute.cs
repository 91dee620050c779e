using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    /// <summary>
    /// Marks a tree-view node class that can be dragged, with the node type name a drop target accepts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    internal sealed class TreeViewNodeDragSourceAttribute : Attribute
    {
        public string NodeTypeName { get; set; }
    }
}
