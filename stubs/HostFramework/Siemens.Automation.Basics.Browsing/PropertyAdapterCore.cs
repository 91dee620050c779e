// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.Basics.Browsing
{
    /// <summary>
    /// A property adapter of a browsable row: it holds the value of one property of the row's source,
    /// names it and its type, and raises <see cref="PropertyValueChanged"/> when the value is set.
    /// </summary>
    public class PropertyAdapterCore : IPropertyAdapter, IServiceProvider
    {
        private object m_Value;

        public PropertyAdapterCore(object owner, object source)
        {
            Owner = owner;
            Source = source;
        }

        public object Owner { get; }

        public object Source { get; }

        public event EventHandler PropertyValueChanged;

        public string PropertyName => GetPropertyName();

        public Type PropertyType => GetPropertyType();

        public TypeConverter TypeConverter => GetTypeConverter();

        public virtual object PropertyValue
        {
            get { return GetPropertyValue(); }
            set
            {
                m_Value = value;
                PropertyValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                return null;
            }
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        public void Subscribe() => SubscribeToExternalEvents();

        public void Unsubscribe() => UnsubscribeFromExternalEvents();

        protected virtual TypeConverter GetTypeConverter() => TypeDescriptor.GetConverter(GetPropertyType() ?? typeof(object));

        protected virtual string GetPropertyName() => GetType().Name;

        protected virtual Type GetPropertyType() => m_Value?.GetType() ?? typeof(object);

        protected virtual Type GetServiceType() => GetType();

        protected virtual object GetPropertyValue() => m_Value;

        protected virtual void SubscribeToExternalEvents()
        {
        }

        protected virtual void UnsubscribeFromExternalEvents()
        {
        }
    }
}
