// Part of the stand-in for the host framework.
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Automation.Basics.DataBinding
{
    public interface IPropertyValidateValue
    {
        bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo);
    }
}
