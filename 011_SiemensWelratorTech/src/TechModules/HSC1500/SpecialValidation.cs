/*
 * Wraps a typed validation delegate as an IPropertyValidateValue and sends values of type T to it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TechModules.HSC1500
{
    class SpecialValidation<T> : IPropertyValidateValue
    {
        readonly Func<T, PETypeDescriptorContext, CultureInfo, IErrorInfo, bool> m_ValidateFunction;

        public SpecialValidation(Func<T, PETypeDescriptorContext, CultureInfo, IErrorInfo, bool> validateFunction)
        {
            m_ValidateFunction = validateFunction;
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo,
            IErrorInfo errorInfo)
        {
            // Values that are not T, null included, return true without calling the delegate. A
            // context that is neither null nor a PETypeDescriptorContext throws
            // InvalidCastException.
            return !(inputValue is T) || m_ValidateFunction((T)inputValue, (PETypeDescriptorContext)typeContext, cultureInfo, errorInfo);
        }
    }
}
