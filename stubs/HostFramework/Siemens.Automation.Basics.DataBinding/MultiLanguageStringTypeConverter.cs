// Part of the stand-in for the host framework.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Automation.Basics.DataBinding
{
    public class MultiLanguageStringTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => destinationType == typeof(string);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            return destinationType == typeof(string) ? value?.ToString() : base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
