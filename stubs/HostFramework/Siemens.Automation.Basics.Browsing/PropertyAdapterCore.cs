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

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public virtual object TypeEditor => null;

        public virtual bool ReadOnly => false;

        public virtual bool Browsable => true;

        public virtual bool Enable => true;

        public object PropertyOwner => Owner;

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
                PropertyChanged?.Invoke(this, null);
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

        /// <summary>Sets the value as the user would, without an undoable command around it.</summary>
        public void SetValueWithoutCommand(object value) => PropertyValue = value;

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
