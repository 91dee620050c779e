// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.Basics
{
    /// <summary>
    /// A property of the empty row at the end of a grid: it shows a prompt text until a real
    /// adapter is set, and then answers through that adapter.
    /// </summary>
    public abstract class AbstractEmptyRowPropertyAdapterProxy : IPropertyAdapter
    {
        private readonly string m_PropertyName;
        private IPropertyAdapter m_RealAdapter;

        protected AbstractEmptyRowPropertyAdapterProxy(string proxyPropertyName, bool supportCoreObject, bool showPropertyName)
        {
            m_PropertyName = proxyPropertyName;
            SupportCoreObject = supportCoreObject;
            ShowPropertyName = showPropertyName;
        }

        public bool SupportCoreObject { get; }

        public bool ShowPropertyName { get; }

        /// <summary>The row the property belongs to.</summary>
        public object Row { get; set; }

        protected abstract MultiLanguageString GetEmptyRowText();

        /// <summary>From now on the property answers through the real adapter.</summary>
        public void SetRealAdapter(IPropertyAdapter realAdapter)
        {
            m_RealAdapter = realAdapter;
        }

        public string PropertyName => m_PropertyName;

        /// <summary>The prompt text while no real adapter is set.</summary>
        public object PropertyValue
        {
            get { return m_RealAdapter != null ? m_RealAdapter.PropertyValue : GetEmptyRowText()?.ToString(); }
            set
            {
                if (m_RealAdapter != null)
                {
                    m_RealAdapter.PropertyValue = value;
                }
            }
        }

        public void SetValueWithoutCommand(object value)
        {
            m_RealAdapter?.SetValueWithoutCommand(value);
        }

        public bool ReadOnly { get; set; }

        public TypeConverter TypeConverter => m_RealAdapter?.TypeConverter;

        public object TypeEditor => m_RealAdapter?.TypeEditor;

        public bool Browsable => true;

        public bool Enable => !ReadOnly;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public object PropertyOwner => Row;

        public Type PropertyType { get; set; } = typeof(string);

        Type IPropertyAdapter.PropertyType => PropertyType;

        object IPropertyAdapter.PropertyOwner => PropertyOwner;

        public object GetService(Type serviceType) => m_RealAdapter?.GetService(serviceType) ?? (serviceType != null && serviceType.IsInstanceOfType(this) ? this : null);
    }
}
