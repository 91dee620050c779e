using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// Marks a node class that is not part of the PLC model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal sealed class NotWelratorModelAttribute : Attribute
    {
    }
}
