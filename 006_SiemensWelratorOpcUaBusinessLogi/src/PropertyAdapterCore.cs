using System;
using System.ComponentModel;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// base of the property adapters of a row: the value of one attribute of the row's data node,
    /// read and written through the node by property name
    /// </summary>
    internal abstract class PropertyAdapterCore : IPropertyAdapter, IServiceProvider, INotifyPropertyValueChanged
    {
        /// <summary>
        /// the row the adapter belongs to
        /// </summary>
        protected readonly IBrowsable m_Row;

        /// <summary>
        /// the data node that holds the value
        /// </summary>
        protected readonly IDataNode m_Node;

        protected PropertyAdapterCore(IBrowsable row, IDataNode node)
        {
            m_Row = row;
            m_Node = node;
        }

        public event EventHandler PropertyValueChanged;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        /// <summary>
        /// whether the value may only be read
        /// </summary>
        public bool ReadOnly { get; set; }

        public string PropertyName => GetPropertyName();

        public Type PropertyType => GetPropertyType();

        public TypeConverter TypeConverter => GetTypeConverter();

        /// <summary>
        /// the value: read from the node; a set value is written to the node
        /// </summary>
        public virtual object PropertyValue
        {
            get { return GetPropertyValue(); }
            set
            {
                m_Node?.SetPropertyValue(PropertyName, value);
                FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs(true, false));
            }
        }

        public void SetValueWithoutCommand(object value)
        {
            PropertyValue = value;
        }

        public virtual object GetService(Type serviceType)
        {
            if (serviceType == null)
            {
                return null;
            }
            if (serviceType.IsInstanceOfType(this))
            {
                return this;
            }
            return m_Node?.GetService(serviceType);
        }

        /// <summary>
        /// tells the subscribers that the value (or its validation) changed
        /// </summary>
        protected void FirePropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
            PropertyValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void Subscribe()
        {
            SubscribeToExternalEvents();
        }

        public void Unsubscribe()
        {
            UnsubscribeFromExternalEvents();
        }

        protected virtual TypeConverter GetTypeConverter()
        {
            return TypeDescriptor.GetConverter(GetPropertyType() ?? typeof(object));
        }

        protected virtual string GetPropertyName()
        {
            return GetType().Name;
        }

        protected virtual Type GetPropertyType()
        {
            return typeof(string);
        }

        protected virtual Type GetServiceType()
        {
            return GetType();
        }

        protected virtual object GetPropertyValue()
        {
            return m_Node?.GetPropertyValue(PropertyName);
        }

        protected virtual void SubscribeToExternalEvents()
        {
        }

        protected virtual void UnsubscribeFromExternalEvents()
        {
        }
    

        public virtual bool Browsable => true;

        public virtual bool Enable => !ReadOnly;

        public object PropertyOwner => m_Row;

        public virtual object TypeEditor => null;
    }
}
