// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.ObjectFrame.Conversion
{
    /// <summary>Reads and writes the attributes of a project object through the attribute set of the given name.</summary>
    public class ConverterSupport : IConverterSupport
    {
        public object GetAttribute(ICoreObject coreObject, string attributeName, string attributeSetName)
        {
            return AttributeSet(coreObject, attributeSetName).GetAttribute(attributeName);
        }

        public void SetAttribute(ICoreObject coreObject, string attributeName, string attributeSetName, object value)
        {
            AttributeSet(coreObject, attributeSetName).SetAttribute(attributeName, value);
        }

        public void RemoveAttribute(ICoreObject coreObject, string attributeName, string attributeSetName)
        {
            AttributeSet(coreObject, attributeSetName);
            ((CoreObject)coreObject).Attributes.Remove(attributeName);
        }

        private static IGenericAttributeSet AttributeSet(ICoreObject coreObject, string attributeSetName)
        {
            Type attributeSetType = ObjectTypeInfo.FindHostType(attributeSetName) ?? throw new ArgumentException("No attribute set " + attributeSetName, nameof(attributeSetName));
            return (IGenericAttributeSet)coreObject.GetAttributeSet(attributeSetType);
        }
    }
}
