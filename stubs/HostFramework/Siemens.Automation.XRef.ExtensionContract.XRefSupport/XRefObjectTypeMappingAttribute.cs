// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.XRef.ExtensionContract.XRefSupport
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public class XRefObjectTypeMappingAttribute : Attribute
    {
        public XRefObjectTypeMappingAttribute(string objectTypeName, Type objectType)
        {
            ObjectTypeName = objectTypeName;
            ObjectType = objectType;
        }

        public string ObjectTypeName { get; }

        public Type ObjectType { get; }
    }
}
