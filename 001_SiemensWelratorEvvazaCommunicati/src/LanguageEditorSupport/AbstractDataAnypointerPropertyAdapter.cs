using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices;
using Siemens.Welrator.Evvaza.Communications._Enums;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// Base of the adapters of the ANY-pointer parts: holds the name, type and value of the part, the
    /// pattern its text must match, and raises <see cref="PropertyChanged"/>. It is the type converter of
    /// its own value, so a part can offer standard values.
    /// </summary>
    internal abstract class AbstractDataAnypointerPropertyAdapter : TypeConverter, IDataAnyPointerPropertyAdapter, IPropertyValidateValue, IServiceProvider
    {
        protected readonly IWizardPropertyPageSupport m_PropertyPageSupport;
        protected readonly DataAnypointerPropertyContainer m_PropertyContainer;
        /// <summary>The property id the adapter was created for (with its prefix, e.g. "TechFunc|Start.DATA").</summary>
        protected readonly string m_PropID;
        private string m_PropertyName;
        private Type m_PropertyType = typeof(string);
        private Regex m_Regex;

        protected AbstractDataAnypointerPropertyAdapter(IWizardPropertyPageSupport propertyPageSupport, string propId, DataAnypointerPropertyContainer container)
        {
            m_PropertyPageSupport = propertyPageSupport;
            m_PropID = propId;
            m_PropertyName = propId;
            m_PropertyContainer = container;
        }

        public virtual event RequestAnyPointerPropertyAdapterDataDelegate RequestData;

        public virtual event EventHandler AnyPointerPropertyAdapterChanged;

        public virtual event IsAnyPointerPropertyAdapterRequiredDelegate AnyPointerPropertyAdapterRequired;

        public virtual event IsAnyPointerPropertyAdapterValidValueDelegate AnyPointerPropertyAdapterValidValue;

        public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

        public AnyPointerAdapterType AnyPointerAdapterType { get; set; }

        public bool Mandatory { get; set; }

        /// <summary>While true the part is only shown: read-only and hidden from the grid.</summary>
        public bool ShowingMode { get; set; }

        /// <summary>The text of the part.</summary>
        public virtual string Value { get; set; }

        public virtual object PropertyValue
        {
            get { return Value; }
            set { Value = value?.ToString(); }
        }

        public string PropertyName => m_PropertyName;

        public Type PropertyType => m_PropertyType;

        public object PropertyOwner => m_PropertyContainer;

        public object TypeEditor => null;

        public virtual TypeConverter TypeConverter => null;

        public virtual bool ReadOnly { get; set; }

        public virtual bool Browsable => true;

        public bool Enable => !ReadOnly;

        /// <summary>True while the text matches the pattern (or no pattern is set).</summary>
        public virtual bool Valid => ValidateValue(Value);

        /// <summary>Sets the text of the part; tells the view when asked to.</summary>
        public void SetValue(string value, bool raisePropertyChanged)
        {
            Value = value;
            if (raisePropertyChanged)
            {
                OnPropertyChanged(new PropertyAdapterUpdateEventArgs { PropertyChangedReason = PropertyChangedReason.ValueChanged, UpdateControlState = true });
            }
        }

        public void SetPropertyName(string propertyName)
        {
            m_PropertyName = propertyName;
        }

        public void SetPropertyType(Type propertyType)
        {
            m_PropertyType = propertyType;
        }

        public virtual void SetRegexPattern(string pattern)
        {
            m_Regex = string.IsNullOrEmpty(pattern) ? null : new Regex(pattern);
        }

        public void SetValueWithoutCommand(object value)
        {
            PropertyValue = value;
        }

        public virtual void ClearCachedData()
        {
            Value = null;
        }

        /// <summary>Makes the view validate the part again.</summary>
        public void ForceValidation()
        {
            OnPropertyChanged(new PropertyAdapterUpdateEventArgs { PropertyChangedReason = PropertyChangedReason.ValueChanged, UpdateControlState = true });
        }

        public virtual void OnPropertyChanged(PropertyAdapterUpdateEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>Fills the error information of a value the part does not accept.</summary>
        public virtual bool IsValid(string valueToValidate, IBLDataType dataType, IErrorInfo errorInfo)
        {
            bool valid = ValidateValue(valueToValidate);
            if (errorInfo != null)
            {
                errorInfo.ErrorState = valid ? ErrorState.OK : ErrorState.Error;
            }
            return valid;
        }

        public virtual bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            return IsValid(inputValue?.ToString(), null, errorInfo);
        }

        /// <summary>True when the text matches the pattern set by <see cref="SetRegexPattern"/>.</summary>
        protected virtual bool ValidateValue(object value)
        {
            return m_Regex == null || m_Regex.IsMatch(value?.ToString() ?? string.Empty);
        }

        public virtual object GetService(Type serviceType)
        {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }
    }
}
