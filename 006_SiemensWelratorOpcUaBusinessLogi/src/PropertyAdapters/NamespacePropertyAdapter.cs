using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    /// <summary>
    /// Adapter for one column of the namespace grid. It stores the value locally and offers
    /// validation and no commands.
    /// </summary>
    public class NamespacePropertyAdapter : IPropertyAdapter, IServiceProvider
        , IPropertyValidateValue
    {
        private INamespaceObject m_NamespaceObject;

        public NamespacePropertyAdapter(INamespaceObject namespaceObject, string propertyName, Type propertyType, TypeConverter typeConverter)
        {
            m_NamespaceObject = namespaceObject;
            PropertyName = propertyName;
            PropertyType = propertyType;
            TypeConverter= typeConverter;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyAdapter))
            {
                return this;
            }
            if (serviceType == typeof(IPropertyValidateValue))
            {
                return this;
            }
            return null;
        }

        /// <summary>
        /// Compares by reference, so a boxed value equal to the current one is still assigned. The
        /// result is the same either way.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            if (value != PropertyValue)
            {
                PropertyValue = value;
            }
        }

        public object PropertyValue { get; set; }

        // Summary:
        //     Gets the type converter for the property.
        public TypeConverter TypeConverter { get; }

        // Summary:
        //     Gets the type editor for the property.
        public object TypeEditor { get; }

        // Summary:
        //     Gets a value indicating whether the property is read-only.
        public bool ReadOnly => false;

        // Summary:
        //     Gets a value indicating whether the property is visible.
        public bool Browsable { get; }

        // Summary:
        //     Gets a value indicating whether the property is enabled.
        public bool Enable => true;

        // Summary:
        //     Gets the name of the property.
        public string PropertyName { get; }

        // Summary:
        //     Gets the owner object of the property.
        public object PropertyOwner { get; }

        // Summary:
        //     Gets the data type of the property.
        public Type PropertyType { get; }

        // Summary:
        //     This event occurs if the property has been changed.
        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
        {
            // Handlers are dropped, so subscribers are never notified of changes made through this
            // adapter.
            add
            {
            }
            remove
            {
            }
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo,
            IErrorInfo errorInfo)
        {
            // Only the version and URI columns are checked; every other column always passes.
            if (PropertyName == "AvailableVersionColumn" || PropertyName == "NamespaceUriColumn")
            {
                // An undefined namespace is checked first and gives only a warning, so the version
                // mismatch error is never shown for it.
                if (m_NamespaceObject.IsNotDefined)
                {
                    errorInfo.ErrorState = ErrorState.Warning;
                    errorInfo.ErrorDescription = new MultiLanguageString("Error_UnknownNamespace", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)).ToString();
                    return false;
                }

                if (!m_NamespaceObject.IsAvailableVersionCompatible)
                {
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = new MultiLanguageString("ActualAndRequiredNamespaceVersionsMissmatch", typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic)).ToString();
                    return false;
                }
            }

            // The error state is reset on success so that a warning or error left from an earlier
            // validation disappears.
            errorInfo.ErrorState = ErrorState.Hide;
            errorInfo.ErrorDescription = string.Empty;
            return true;
        }
    }
}
