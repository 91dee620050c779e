using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;


namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    /// <summary>
    /// Wraps an adapter and forwards most members to it. It adds its own browsable override, a type
    /// converter override and validation error info.
    /// </summary>
    internal class PropertyAdapterExtender : IPropertyAdapter, IServiceProvider, IPropertyValidateValue, IErrorInfo
    {
        private string m_PropertyAdapterName;
        private IPropertyAdapter m_PropertyAdapter;

        private object m_PropertyValue;
        private bool m_IsManualModified;
        private IErrorInfo m_RolloutInfo = new RolloutInfo();
        
        /// <summary>
        /// The adapter must not be null, because the constructor subscribes to its event at once.
        /// Call Unregister to detach.
        /// </summary>
        public PropertyAdapterExtender(IPropertyAdapter propertyAdapter, string propertyAdapterName)
        {
            m_PropertyAdapter = propertyAdapter;
            m_PropertyAdapterName = propertyAdapterName;
            m_PropertyAdapter.PropertyChanged += new System.EventHandler<Siemens.Automation.Basics.DataBinding.PropertyAdapterUpdateEventArgs>(embedded_PropertyChanged_Event);
            m_TypeConverter = null;
        }

        public string PropertyAdapterName
        {
            get
            {
                return m_PropertyAdapterName;
            }
        }

        private bool m_ManualBrowsable = true;

        public bool Browsable
        {
            get
            {
                // The manual value is used only while m_IsManualModified is set. The setter
                // computes that flag by comparing the new value with the wrapped adapter's Browsable.
                if (m_IsManualModified)
                {
                    return m_ManualBrowsable;
                }
                else
                {
                    return m_PropertyAdapter.Browsable;
                }
            }
            set
            {
                m_ManualBrowsable = value;
                m_IsManualModified = m_PropertyAdapter.Browsable != value;
            }
        }

        public bool Enable
        {
            get
            {
                return m_PropertyAdapter.Enable;
            }
        } 

        #region Event and methods for property browser

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        #endregion
        #region IPropertyAdapter  Members

        /// <summary>
        /// Gets the name of the property used in the property grid.
        /// </summary>
        /// <value></value>
        public string PropertyName
        {
            get
            {
                return m_PropertyAdapter.PropertyName;
            }
        }

        /// <summary>
        /// Gets the owner of the property used in the property grid.
        /// </summary>
        /// <value></value>
        public object PropertyOwner
        {
            get
            {
                return m_PropertyAdapter.PropertyOwner;
            }
        }

        /// <summary>
        /// Gets the type of the property used in the property grid.
        /// </summary>
        /// <value></value>
        public Type PropertyType
        {
            get
            {
                return m_PropertyAdapter.PropertyType;
            }
        }

        /// <summary>
        /// Gets or sets the PropertyValue used in the property grid.
        /// </summary>
        /// <value></value>
        public object PropertyValue
        {
            get
            {
                return m_PropertyAdapter.PropertyValue;
            }
            // The value is stored locally and passed on to the wrapped adapter. The getter always
            // reads it back from the adapter.
            set
            {
                m_PropertyValue = value;
                m_PropertyAdapter.PropertyValue = m_PropertyValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the properrty is read-only
        /// </summary>
        /// <value></value>
        public bool ReadOnly
        {
            get
            {
                return m_PropertyAdapter.ReadOnly;
            }
        }

        /// <summary>
        /// Sets the value to pasting
        /// </summary>

        public void SetValueWithoutCommand(object value)
        {
            this.m_PropertyAdapter.SetValueWithoutCommand(value);
        }

        private TypeConverter m_TypeConverter;

        /// <summary>
        /// Gets the type converter.
        /// </summary>
        /// <value></value>
        public TypeConverter TypeConverter
        {
            // A converter set here takes precedence. When it is null, the wrapped adapter's
            // converter is used.
            get
            {
                if (m_TypeConverter != null)
                {
                    return m_TypeConverter;
                }
                else
                {
                    return m_PropertyAdapter.TypeConverter;
                }
            }
            set
            {
                m_TypeConverter = value;
            }
        }
        /// <summary>
        /// Gets the type editor.
        /// </summary>
        /// <value></value>
        public object TypeEditor
        {
            get
            {
                return m_PropertyAdapter.TypeEditor;
            }
        }

        /// <summary>
        /// Unregisters property adapter events
        /// </summary>
        public void Unregister()
        {
            if (m_PropertyAdapter == null)
            {
                return;
            }
            m_PropertyAdapter.PropertyChanged -=
            new EventHandler<PropertyAdapterUpdateEventArgs>(embedded_PropertyChanged_Event);
        }
        #endregion

        #region IServiceProvider Members

        /// <summary>
        /// Answers IPropertyValidateValue itself so validation goes through ValidateValue. Every
        /// other service comes from the wrapped adapter, which must implement IServiceProvider.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyValidateValue))
            {
                return this;
            }
            else
            {
                return ((IServiceProvider)(m_PropertyAdapter)).GetService(serviceType);
            }
        }
        #endregion


        private void embedded_PropertyChanged_Event(object sender, Siemens.Automation.Basics.DataBinding.PropertyAdapterUpdateEventArgs e)
        {
            if (PropertyChanged != null)
            {
                // Attaches the current rollout error info before forwarding the event. Without a
                // subscriber the event is dropped.
                e.ErrorInfo = m_RolloutInfo;
                PropertyChanged(sender, e);
            }
        }

        #region IPropertyValidateValue Member

        /// <summary>
        /// On failure m_RolloutInfo is left unchanged. On success, also when the adapter does no
        /// validation, it is replaced by the caller's errorInfo.
        /// </summary>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            if (m_PropertyAdapter is IPropertyValidateValue)
            {
                bool result = ((IPropertyValidateValue)m_PropertyAdapter).ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                if (!result)
                {
                    return false; // return false if there is any error occur
                }
            }
            // Copy the error info
            m_RolloutInfo = errorInfo;
            return true; // return true if no errors occur
        }
        #endregion

        #region IErrorInfo

        /// <summary>
        /// Reads and writes go to whatever error info ValidateValue last stored, not to a fixed
        /// object.
        /// </summary>
        public string ErrorDescription
        {
            get
            {
                return m_RolloutInfo.ErrorDescription;
            }
            set
            {
                m_RolloutInfo.ErrorDescription = value;
            }
        }

        public ErrorState ErrorState
        {
            get
            {
                return m_RolloutInfo.ErrorState;
            }
            set
            {
                m_RolloutInfo.ErrorState = value;
            }
        }

        #endregion
    }
}
