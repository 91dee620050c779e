using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TreeViewNodeDragSourceAttribute : Attribute
    {
    }
}
