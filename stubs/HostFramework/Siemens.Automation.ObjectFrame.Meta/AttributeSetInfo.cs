// Part of the stand-in for the host framework.
using System;
using System.Reflection;

namespace Siemens.Automation.ObjectFrame.Meta
{
    /// <summary>
    /// An attribute-set interface. A set that declares no attributes of its own holds attributes added by name
    /// (an expando set, read through IGenericAttributeSet); a set that declares them is part of the object type.
    /// </summary>
    public class AttributeSetInfo : IAttributeSetInfo
    {
        public AttributeSetInfo(Type attributeSetType)
        {
            AttributeSetType = attributeSetType;
        }

        public Type AttributeSetType { get; }

        public string FullName => AttributeSetType.FullName;

        public ExpandoType ExpandoType => AttributeSetType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Length == 0 ? ExpandoType.Dynamic : ExpandoType.None;
    }
}
