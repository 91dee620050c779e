// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    /// <summary>The label of a property: its localized name, read-only, named after the property with "?Label".</summary>
    public class LabelPropertyAdapter : IPropertyAdapter
    {
        private readonly IPropertyAdapter m_Property;

        public LabelPropertyAdapter(IPropertyAdapter property, bool isLed)
        {
            m_Property = property;
            IsLed = isLed;
        }

        public bool IsLed { get; }

        public object PropertyValue
        {
            get { return (m_Property as IPropertyLocalization)?.GetAttributeName(null)?.ToString() ?? m_Property.PropertyName; }
            set { }
        }

        public System.ComponentModel.TypeConverter TypeConverter => null;

        public object TypeEditor => null;

        public bool ReadOnly => true;

        public bool Browsable => m_Property.Browsable;

        public bool Enable => m_Property.Enable;

        public string PropertyName => m_Property.PropertyName + "?Label";

        public object PropertyOwner => m_Property.PropertyOwner;

        public Type PropertyType => typeof(string);

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            add { m_Property.PropertyChanged += value; }
            remove { m_Property.PropertyChanged -= value; }
        }

        public void SetValueWithoutCommand(object value) { }

        /// <summary>A label validates nothing: only the services the label itself has.</summary>
        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;
    }
}
