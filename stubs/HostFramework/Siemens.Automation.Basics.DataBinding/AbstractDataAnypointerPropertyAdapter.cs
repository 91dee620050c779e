// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.DomainServices;

namespace Siemens.Automation.Basics.DataBinding
{
    public abstract class AbstractDataAnypointerPropertyAdapter
    {
        public virtual bool GetStandardValuesSupported(ITypeDescriptorContext context) { return default(bool); }
        public virtual void OnPropertyChanged(PropertyAdapterUpdateEventArgs e) { }
        public virtual object PropertyValue { get; set; }
        public virtual TypeConverter TypeConverter { get; }
        public virtual object GetService(Type serviceType) { return default(object); }
        public virtual bool ReadOnly { get; set; }
        public virtual bool Browsable { get; }
        public virtual bool Valid { get; }
        public virtual void ClearCachedData() { }
        public virtual event IsAnyPointerPropertyAdapterRequiredDelegate AnyPointerPropertyAdapterRequired;
        public virtual event IsAnyPointerPropertyAdapterValidValueDelegate AnyPointerPropertyAdapterValidValue;
        public virtual event RequestAnyPointerPropertyAdapterDataDelegate RequestData;
        public virtual event EventHandler AnyPointerPropertyAdapterChanged;
        public virtual TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return default(TypeConverter.StandardValuesCollection); }
        public virtual bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return default(bool); }
        public virtual void SetRegexPattern(string pattern) { }
        public virtual bool IsValid(string valueToValidate, IBLDataType dataType, IErrorInfo errorInfo) { return default(bool); }
        public virtual bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo) { return default(bool); }
        public virtual string Value { get; set; }
    }
}
