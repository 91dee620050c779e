using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// The type id under which a node class is written to XML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal sealed class XmlTyIdAttributeAttribute : Attribute
    {
        public string TyId { get; set; }
    }
}
