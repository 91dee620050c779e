// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>Reads the attributes of a controller.</summary>
    public class ConfigAttributeAccess : CoreObjectAttributeAccess
    {
        private readonly CoreObject m_CoreObject;

        public ConfigAttributeAccess(CoreObject coreObject) : base(coreObject)
        {
            m_CoreObject = coreObject;
        }

        /// <summary>The attribute's value converted to T, or the default when it is missing or not convertible.</summary>
        public new T GetAnyAttribute<T>(string name, AttributeAccessCode accessCode, T defaultValue)
        {
            object value = m_CoreObject.GetAttribute(name);
            if (value == null)
            {
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        public T GetAttribute<T>(string name) => GetAnyAttribute(name, new AttributeAccessCode(), default(T));

        /// <summary>The properties of an attribute; text attributes belong to the category "Comment".</summary>
        public new ConfigAttributeProperties GetAttributeProperties(string name) => new ConfigAttributeProperties(name);
    }
}
