using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class XmlTyIdAttributeAttribute : Attribute
    {
    }
}
