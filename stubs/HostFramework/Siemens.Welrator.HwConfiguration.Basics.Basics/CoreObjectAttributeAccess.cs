// Part of the stand-in for the host framework.
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>Attribute access on the attributes of a core object of the in-memory project.</summary>
    public class CoreObjectAttributeAccess : IAttributeAccess
    {
        private readonly CoreObject m_CoreObject;

        public CoreObjectAttributeAccess(ICoreObject coreObject)
        {
            m_CoreObject = coreObject as CoreObject;
        }

        /// <summary>The in-memory project holds no array attributes: the access says so.</summary>
        public IArrayAccess<T> GetArrayAttribute<T>(string name, AttributeAccessCode accessCode)
        {
            accessCode.IsOkay = false;
            return null;
        }

        public T GetAnyAttribute<T>(string attributeName, AttributeAccessCode accessCode, T defaultValue)
        {
            object value = m_CoreObject?.GetAttribute(attributeName);
            if (value == null)
            {
                if (accessCode != null)
                {
                    accessCode.Code = AttributeAccessCode.AccessCode.AttributeAccessNotAvailable;
                }
                return defaultValue;
            }
            if (accessCode != null)
            {
                accessCode.Code = AttributeAccessCode.AccessCode.AttributeAccessOk;
            }
            if (value is T typed)
            {
                return typed;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            return converter.CanConvertFrom(value.GetType()) ? (T)converter.ConvertFrom(null, CultureInfo.InvariantCulture, value) : defaultValue;
        }

        public T GetAnyAttribute<T>(string attributeName, AttributeAccessCode accessCode) => GetAnyAttribute(attributeName, accessCode, default(T));

        public AttributeAccessCode SetAnyAttribute<T>(string attributeName, T value)
        {
            m_CoreObject?.SetAttribute(attributeName, value);
            return new AttributeAccessCode { IsOkay = m_CoreObject != null };
        }

        public void SetAnyAttribute<T>(string attributeName, T value, AttributeAccessCode accessCode)
        {
            SetAnyAttribute(attributeName, value);
            if (accessCode != null)
            {
                accessCode.Code = AttributeAccessCode.AccessCode.Success;
            }
        }

        public ITypeAttributeInfo GetTypeAttribute(string name) => default;

        public object GetGenericAttribute(string attributePath, AttributeAccessCode accessCode) => default;

        public void SetAnyAttribute(string name, object value) => m_CoreObject?.SetAttribute(name, value);

        public ConfigAttributeProperties GetAttributeProperties(string name) => new ConfigAttributeProperties(name);
    }
}
