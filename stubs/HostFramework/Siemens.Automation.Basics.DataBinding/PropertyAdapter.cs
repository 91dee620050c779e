// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>A property adapter that holds its value itself and raises the change event when it changes.</summary>
    public class PropertyAdapter<T> : IPropertyAdapter
    {
        private T m_Value;

    protected TypeConverter m_TypeConverter;

        public PropertyAdapter(string propertyName)
        : this(propertyName, default(T))
    {
    }

    public PropertyAdapter(string propertyName, T value)
        {
            PropertyName = propertyName;
            m_Value = value;
        }

        public virtual object PropertyValue
        {
            get { return m_Value; }
            set { SetValueWithoutCommand(value); }
        }

        public T Value => m_Value;

        public TypeConverter TypeConverter
    {
        get { return m_TypeConverter; }
        set { m_TypeConverter = value; }
    }

        public object TypeEditor { get; set; }

        public virtual bool ReadOnly { get; set; }

        public virtual bool Browsable { get; set; } = true;

        public virtual bool Enable { get; set; } = true;

        public string PropertyName { get; }

        public object PropertyOwner { get; set; }

        public Type PropertyType => typeof(T);

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public virtual void SetValueWithoutCommand(object value)
        {
            if (Equals(value, m_Value))
            {
                return;
            }
            m_Value = (T)value;
            OnPropertyChanged(new PropertyAdapterUpdateEventArgs(PropertyChangedReason.Value, false, true));
        }

        protected void OnPropertyChanged(PropertyAdapterUpdateEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }

        public virtual object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}
